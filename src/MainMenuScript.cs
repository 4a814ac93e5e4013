/*
 * Runs the main menu. On start it calls the ad setup, starts a coroutine that shows a Unity ad
 * once one is ready, sets time scale back to 1 and writes default PlayerPrefs values. Each frame
 * it casts a ray from the HUD camera under the pointer, and on a left-button release over a button
 * object it plays a click and then loads a scene, opens the rate link, quits, or closes the quit
 * dialog. Escape opens that dialog, and its yes and no buttons go through the same raycast path.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {

    public GameObject PlayButton, FeedbakButton;
    public GameObject dialog;
    public GameObject dialogYesButton, dialogNoButton;

	public Camera HUDCamera;
    public AudioClip clickSound;

	RaycastHit hit;
	Ray myRay;

	void Awake()
	{
			
	}

	// Use this for initialization
	void Start () {

        //Ads
        AdNetwork.loadAdNetwork();
        AdMob.StartAdMob();
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        
        // Starts the ad show coroutine
        StartCoroutine(ShowAdWhenReady());
        //End
		Time.timeScale = 1;

		// Each default is written only when its key is missing, so saved progress and choices
		// survive later visits to this menu.
		if (!PlayerPrefs.HasKey(Constants.PLAYER_PREF_RateUS))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_RateUS, 0);
		}

		if (!PlayerPrefs.HasKey("Level"))
		{
			PlayerPrefs.SetInt("Level", 1);
		}

		if (!PlayerPrefs.HasKey("mode"))
		{
			PlayerPrefs.SetInt("mode", 1);
		}

		if (!PlayerPrefs.HasKey (Constants.PLAYER_PREF_LEVELS_UNLOCKED))
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		myRay = HUDCamera.ScreenPointToRay (Input.mousePosition);
		// The ray is cast every frame but acts only on the frame the left button is released, and
		// the hit object is compared by reference with each button field.
		if (Physics.Raycast (myRay, out hit)&& Input.GetMouseButtonUp(0)) {
						buttonsFuntion (hit);
				}

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdMob.showInterstitial();
            // The dialog stays open until its no button hides it or yes quits.
            dialog.SetActive(true);
        }
	}
	void buttonsFuntion(RaycastHit mhit)
	{
		Debug.Log ("ggggggggggg");
        if (mhit.collider.gameObject == PlayButton.gameObject)
        {
			gameObject.audio.PlayOneShot(clickSound);
			Application.LoadLevel("ModeSelection");
		}
		if (mhit.collider.gameObject == FeedbakButton.gameObject) {

            gameObject.audio.PlayOneShot(clickSound);
            Application.OpenURL(AdNetwork.rateUsLink());
            Debug.Log("Rate Us Button Clicked");
		}
	    
		if (mhit.collider.gameObject == dialogYesButton.gameObject)
        {
			gameObject.audio.PlayOneShot(clickSound);
			Application.Quit();   
		}
		if (mhit.collider.gameObject == dialogNoButton.gameObject)
		{
			gameObject.audio.PlayOneShot(clickSound);
			dialog.SetActive(false);   
		}
	}
    IEnumerator ShowAdWhenReady()
    {
        // Checks once per frame until an ad is ready, shows it once, and then the coroutine ends.
        while (!UnityEngine.Advertisements.Advertisement.isReady())
        {
            yield return null;
        }

        UnityEngine.Advertisements.Advertisement.Show();
    }
}
