using UnityEngine;
using System.Collections;

public class SplashScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (WaitAndStartGame(1.5f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	IEnumerator WaitAndStartGame(float waitTime)
	{
		// Waits 1.5 s of scaled time, then opens the main menu.
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel("MainMenu");
	}
}
