/*
 * Handles the mode selection screen. On a left-button press over a HUD button it stores the chosen
 * mode in PlayerPrefs ("mode" 1 or 0) and loads the bus selection scene, or it goes back to the
 * main menu. Free mode also sets the shared wave time to 300 seconds.
 */
using UnityEngine;

public class ModeSelectionScript : MonoBehaviour {
	
	public GameObject carrerButton, freemodeButton,backButton,loadingObj;
    public AudioClip clickSound;
    public Camera hudCamera;
   RaycastHit hit;
	Ray myRay;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		myRay = hudCamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit) && Input.GetMouseButtonDown (0))
        {
			
			if (hit.collider.gameObject == carrerButton.gameObject)
            {
				Handheld.Vibrate();
				loadingObj.SetActive (true);
				Camera.main.audio.PlayOneShot(clickSound);
				// SnakeSelectionScript reads this key: 1 leads on to level selection and 0 goes
				// straight to control selection.
				PlayerPrefs.SetInt("mode",1);
				Application.LoadLevel ("BusSelection");
				
			}
			if (hit.collider.gameObject == freemodeButton.gameObject)
            {
                Camera.main.audio.PlayOneShot(clickSound);
                loadingObj.SetActive(true);
				PlayerPrefs.SetInt("mode",0);
				Constants.TimeForWave =  300f;
				Application.LoadLevel ("BusSelection");
				
			}
			if(hit.collider.gameObject == backButton.gameObject)
            {
                Camera.main.audio.PlayOneShot(clickSound);
                Application.LoadLevel("MainMenu");
			}
		}
        // GetKey is true on every frame Escape is held, not only on the first one.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
		
	}
}
