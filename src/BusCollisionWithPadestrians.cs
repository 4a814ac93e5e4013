/*
 * Reacts to the bus hitting a pedestrian or a traffic car. It freezes the bus, gives the hit
 * object a Rigidbody and pushes it along the bus's forward direction, and switches to a close-up
 * camera aimed at that object. It also hides the HUD, the steering and the rear-view camera, and
 * starts sliding CrashText to the right. WaitAndGameOver then writes levelfail to the gameover
 * PlayerPrefs key and loads the GameOver scene after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BusCollisionWithPadestrians : MonoBehaviour
{
	public GameObject CivilianCamera;
	public GameObject TrafficHitCamera;
	private bool Textmoveactive;
	public Vector3 targetTextPosition =new Vector3(0.31f,0,0);
	public GameObject CrashText;
	public float speed = 10;
	public float threshold = 0.5f;
	public GameObject HUDLayer;
	public GameObject Steering;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
				if(Textmoveactive)
				{
						// Slides the text 6 units a second, scaled by Time.timeScale, and stops
						// once its x reaches 332.
						if(CrashText.transform.position.x<332)
						{
								CrashText.transform.Translate(Vector3.right*6*Time.deltaTime);
						}
				}
	}

	void OnCollisionEnter(Collision collision)
	{
				if(collision.collider.gameObject.tag=="civiliansMoving")
				{
						gameObject.GetComponent<Rigidbody>().isKinematic=true;
						// Slow motion also stretches the 2 s WaitForSeconds below, because it runs
						// on scaled time: at 0.2 it lasts about 10 real seconds.
						Time.timeScale=0.2f;
						CivilianCamera.SetActive(true);
						CivilianCamera.GetComponent<CameraHITCloseUpLook>().Target=collision.collider.gameObject;
						collision.collider.gameObject.GetComponent<hoMove>().Stop();
						collision.collider.gameObject.AddComponent<Rigidbody>();
						collision.collider.gameObject.GetComponent<Animation>().CrossFade("Idle_Combat_Neck");
						collision.collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200.0f);
						collision.collider.gameObject.GetComponent<Rigidbody>().angularDrag=0.5f;
						Textmoveactive=true;
						StartCoroutine(WaitAndGameOver(2.0f));
						HUDLayer.SetActive(false);
						Steering.SetActive(false);
						gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled=false;
				}

				// The traffic branch leaves the time scale alone, so its 4 s wait lasts 4 real
				// seconds.
				if(collision.collider.gameObject.tag=="TrafficCars")
				{
						gameObject.GetComponent<Rigidbody>().isKinematic=true;
						TrafficHitCamera.SetActive(true);
						TrafficHitCamera.GetComponent<TrafficHitCameraScript>().Target=collision.collider.gameObject;
						collision.collider.gameObject.GetComponent<hoMove>().Stop();
						collision.collider.gameObject.AddComponent<Rigidbody>();
						collision.collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 300.0f);
						collision.collider.gameObject.GetComponent<Rigidbody>().angularDrag=0.5f;
						Textmoveactive=true;
						StartCoroutine(WaitAndGameOver(4.0f));
						HUDLayer.SetActive(false);
						Steering.SetActive(false);
						gameObject.GetComponentInChildren<BackViewCameraScript>().gameObject.GetComponent<Camera>().enabled=false;
				}





	}


	IEnumerator WaitAndGameOver(float waitTime) 
	{
		yield return new WaitForSeconds (waitTime);
		PlayerPrefs.SetString("gameover","levelfail");
		Application.LoadLevel("GameOver");
	}
}
