/*
 * Handles the pause overlay. On a left-button press it casts a ray from the HUD camera and acts on
 * the hit collider's tag: home, resume or retry.
 */
using UnityEngine;

public class PauseLayerScript : MonoBehaviour {

	public Camera hudCamera;

	RaycastHit hit;
	Ray myRay;

    public GameObject PauseLayer, HUDLayer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		myRay = hudCamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonDown (0))
        {
				if (hit.collider.tag == "homebutton") 
				{
						Application.LoadLevel("MainMenu");
				}

				if(hit.collider.tag == "resumebutton")
				{
					// Time scale goes back to 1 before the pause flag is cleared. The home branch
					// does not reset it, which leaves that to the main menu's Start.
					Time.timeScale = 1;
					GameObject.FindWithTag("car").audio.Play();
						Constants.isGamePaused = false;
					PauseLayer.SetActive(false);
					HUDLayer.SetActive(true);
				}

				if (hit.collider.tag == "retrybutton")
				{
                    // Time scale is reset first because loading a scene does not restore it.
                    Time.timeScale = 1;
                    Application.LoadLevel("ControlSelection");
				}
		}
	}
}
