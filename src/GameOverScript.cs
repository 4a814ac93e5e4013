/*
 * Game-over screen. Start shows an AdMob interstitial, restarts AdMob and reads the gameover
 * PlayerPrefs string. On levelfail it shows GameOverLayer; on levelcomplete it unlocks the next
 * level and shows either the rate-us prompt or LevelCompleteLayer. Update raycasts clicks from
 * HUDCamera and routes them by tag to the menu scenes or the rate-us choices.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
	public GameObject GameOverLayer;
	public GameObject LevelCompleteLayer;
	public GameObject RateUsLayer;
    public AudioClip clickSound;
	private Ray ray;
	private RaycastHit hit;
	public Camera HUDCamera;
	
	// Use this for initialization
	void Start () 
	{
		AdMob.showInterstitial();
		AdMob.StartAdMob ();
			if(PlayerPrefs.GetString("gameover")=="levelfail") 
				{
						GameOverLayer.SetActive(true);
				}
			
				if(PlayerPrefs.GetString("gameover")=="levelcomplete")
				{
						// Unlocks only when the finished level is the highest unlocked one: with 3
						// unlocked, finishing level 3 saves 4, while replaying level 2 saves
						// nothing.
						if(Constants.LevelCount==PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED))
						{
								PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED,PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED)+1);
						}

			if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_RateUS)==0)
			{
				Constants.RateUsCounter++;
				// Until the player rates, every third completion this session (the 3rd, 6th and so
				// on) shows the rate-us layer instead.
				if(Constants.RateUsCounter%3==0)
				{				
								RateUsLayer.SetActive(true);
				}
				else
				{
								LevelCompleteLayer.SetActive(true);
				}
			}
			else
			{
							LevelCompleteLayer.SetActive(true);
			}
				}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
                    if(hit.collider.tag=="homebutton")
                    {
                        gameObject.audio.PlayOneShot(clickSound);
                        Application.LoadLevel("MainMenu"); 
                    }
                    if (hit.collider.tag == "retrybutton")
                    {
                        gameObject.audio.PlayOneShot(clickSound);
                        // Retry goes back through control selection, which loads GamePlay again.
                        Application.LoadLevel("ControlSelection");
                    }
                    if (hit.collider.tag == "nextbutton")
                    {
                        gameObject.audio.PlayOneShot(clickSound);
                        Application.LoadLevel("LevelSelection");
                    }
					if(hit.collider.tag == "ilikeit")
					{
							gameObject.audio.PlayOneShot(clickSound);
							Application.OpenURL(AdNetwork.rateUsLink());
							// Saving 1 skips the rate-us prompt on all later completions.
							PlayerPrefs.SetInt(Constants.PLAYER_PREF_RateUS,1);
							Debug.Log("coming here in i like it");
							RateUsLayer.SetActive(false);
							LevelCompleteLayer.SetActive(true);
					}
					if(hit.collider.tag == "notnow")
					{
							gameObject.audio.PlayOneShot(clickSound);
							RateUsLayer.SetActive(false);
							LevelCompleteLayer.SetActive(true);
							Debug.Log("coming here in not now");
					}
			}
		}
	}
}
