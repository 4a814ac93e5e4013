/*
 * Control-choice menu. On a left-click it raycasts from the main camera and acts on the tag it
 * hits. It either returns to MainMenu, or stores the chosen scheme in
 * Constants.isaccelerometeractive, shows Loading and loads GamePlay.
 */
using UnityEngine;

public class ControlSelectionScript : MonoBehaviour 
{
	private Ray ray;
	private RaycastHit hit;
	public GameObject Loading;
    public AudioClip clickSound;

	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
					if(hit.collider.tag == "BackToMainMenu")
					{
                            gameObject.audio.PlayOneShot(clickSound);
                            Application.LoadLevel("MainMenu");
					}

					if(hit.collider.tag == "AccelButton")
					{
						// Loading is switched on before the scene load is requested.
						Loading.SetActive(true);
                        gameObject.audio.PlayOneShot(clickSound);
						Constants.isaccelerometeractive=true;
						Application.LoadLevel("GamePlay");
					}

					if(hit.collider.tag == "SteeringButton")
					{
						Loading.SetActive(true);
                        gameObject.audio.PlayOneShot(clickSound);
						Constants.isaccelerometeractive=false;
						Application.LoadLevel("GamePlay");
					}
			}
		}
	}
}
