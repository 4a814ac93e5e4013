/*
 * Runs the vehicle selection screen. On a left-button press it casts a ray from the HUD camera and
 * acts on the hit tag: going back, stepping Constants.SnakeSelection up or down, or continuing to
 * level selection in mode 1 or control selection in mode 0. Every frame it shows or hides the
 * arrows for the current index and eases the object named MainCamera toward the matching entry in
 * CameraPositions.
 */
using UnityEngine;

public class SnakeSelectionScript : MonoBehaviour {


	//SnakeSelectionScript
	public Camera HudCamera;
	public GameObject RightArrow, LeftArrow;
    public Transform[] CameraPositions;
	public AudioClip clickSound;
	// Use this for initialization
	void Start () {
        AdMob.showInterstitial();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) 
		{
			RaycastHit hit;
			Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.transform.tag == "BackToMainMenu")
				{
					gameObject.audio.PlayOneShot(clickSound);
					Application.LoadLevel("MainMenu");
				}
				if(hit.transform.tag == "Selectbutton")
				{
					gameObject.audio.PlayOneShot(clickSound);

					// Reads the mode stored by the mode selection screen. Any value other than 1
					// or 0 loads nothing.
					if (PlayerPrefs.GetInt ("mode") == 1)
					{
							Application.LoadLevel ("LevelSelection");
					}

					if(PlayerPrefs.GetInt("mode")==0)
					{
						Application.LoadLevel("ControlSelection");
					}					
                }

                if (hit.transform.tag == "RightArrow")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    // Right stops at 4 and left stops at 0, so the index stays between 0 and 4.
                    // The block below has branches only for 0 to 3.
                    if(Constants.SnakeSelection < 4)
                    Constants.SnakeSelection +=1;
                }
                if (hit.transform.tag == "leftArrow")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    if(Constants.SnakeSelection > 0)
                    Constants.SnakeSelection -=1;
                }

			}
		}
        if (Constants.SnakeSelection == 0)
        {
			LeftArrow.SetActive (false);
            RightArrow.SetActive(true);
            // Lerp with Time.deltaTime moves the camera a fraction of the remaining distance each
            // frame, about 0.016 at 60 frames per second. The camera slows as it nears the target
            // and has no fixed arrival time.
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition, CameraPositions[Constants.SnakeSelection].position, Time.deltaTime);
        }
        if (Constants.SnakeSelection == 1)
        {
			LeftArrow.SetActive (true);
			RightArrow.SetActive (true);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition, CameraPositions[Constants.SnakeSelection].position, Time.deltaTime);
        }
        if (Constants.SnakeSelection == 2)
        {
			LeftArrow.SetActive (true);
			RightArrow.SetActive (true);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition, CameraPositions[Constants.SnakeSelection].position, Time.deltaTime);
        }
        if (Constants.SnakeSelection == 3)
        {
			LeftArrow.SetActive (true);
			RightArrow.SetActive (false);
            GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp(GameObject.Find("MainCamera").transform.localPosition, CameraPositions[Constants.SnakeSelection].position, Time.deltaTime);
        }
	}
}
