using UnityEngine;

public class MovementScriptStop : MonoBehaviour {

	public GameObject MovementPosition;
	// Use this for initialization
	void Start () {
		gameObject.animation.Play ("Walk");
	}
	
	// Update is called once per frame
	void Update () {
		// Reissued every frame toward MovementPosition over 4 s. iTween calls hidetheperson by
		// name when done, so the string must match the method.
		iTween.LookTo(gameObject,MovementPosition.transform.position,1);
		iTween.MoveTo(gameObject, iTween.Hash("position",MovementPosition.transform.position,"EaseType","linear","time",4f, "oncomplete","hidetheperson"));
	}
	public void hidetheperson()
	{
		gameObject.SetActive (false);
	}
}
