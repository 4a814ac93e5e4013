/*
 * Every 15 seconds, starting after 1 second, checks the rain flag. When it is raining, it sends
 * Play_Thunder_Sound to SoundManager and flickers EffectLight on and off three times.
 */
using UnityEngine;
using System.Collections;

public class LightningScript : MonoBehaviour
{
	public GameObject EffectLight;
	private bool LightningStatus;

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("RepeatingFunction",1f,15f);



	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void RepeatingFunction()
	{
		if (Constants.isRainActive == true) {
				GameObject.Find ("SoundManager").SendMessage ("Play_Thunder_Sound");
				StartCoroutine (Lightning ());
		}
	}

	/// <summary>
	/// The random gaps make each flicker sequence last between 0.25 and 0.7 seconds of scaled time
	/// in all.
	/// </summary>
	IEnumerator Lightning()
	{
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(0.05f,0.1f));
		EffectLight.SetActive(false);
		yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(0.05f,0.2f));
		EffectLight.SetActive(false);
		yield return new WaitForSeconds(Random.Range(0.05f,0.15f));
		EffectLight.SetActive(true);
		yield return new WaitForSeconds(Random.Range(0.05f,0.1f));
		EffectLight.SetActive(false);
	
	}
}
