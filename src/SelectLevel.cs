/*
 * Runs the level selection screen. Start reads the unlocked level count from PlayerPrefs, capped
 * at the number of level images, and shows that level's image. It then opens one child button for
 * each unlocked level by hiding the button's first child and adding a BoxCollider. Update casts a
 * ray from the main camera on each left-button press. A level button sets Constants.LevelCount and
 * the shared wave time and swaps the preview image. The drive button shows the loading view and
 * loads control selection, and the back tag or Escape returns to the main menu.
 */
using UnityEngine;
using ChartboostSDK;

public class SelectLevel : MonoBehaviour {


    #region public variables

    /// <summary>
    /// Holds the saved unlocked count, capped at LevelImages.Length.
    /// </summary>
    private int levelsUnlocked;

    /// <summary>
    /// The parent of the level buttons. Start treats child i as level i + 1.
    /// </summary>
    public GameObject levels;

    public GameObject LoadingView;

    /// <summary>
    /// Indexed by level number minus one to give the preview image.
    /// </summary>
    public Sprite[] LevelImages;
    public GameObject LevelCurrentImage;
    public AudioClip clickSound;

    #endregion

    #region private variables

    Ray ray;
    RaycastHit hit;

    #endregion

    #region methods

    /// <summary>
    /// For Initializing variables
    /// </summary>
    void Start()
    {
        AdMob.StartAdMob();
        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);

        //Get the levels unlocked, no more than the levels this screen holds

        levelsUnlocked = Mathf.Min(PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED), LevelImages.Length);
       
        // Preselects the highest unlocked level, so pressing drive at once plays it. TimeForWave
        // is not set here and keeps whatever value it already had.
        Constants.LevelCount = levelsUnlocked;
        // Needs levelsUnlocked to be at least 1, which the main menu's default for the unlock key
        // provides. With 3 levels unlocked and 10 images, this shows index 2.
        LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[levelsUnlocked - 1];
       
        Debug.Log(levelsUnlocked);

        // A collider is added only to the first levelsUnlocked children. That is what lets the
        // raycast in Update hit those buttons.
        for (int i = 0; i < levels.transform.GetChildCount(); i++)
        {
            //Level unlocked = that level number - 1
            if (i < levelsUnlocked)
            {
                //Set the button as be interactable
          	 	levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                levels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
            }
        }
    }

   

    /// <summary>
    /// when we need to open any other screen we need dis method
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
        // Each press casts one ray, and the checks below are separate ifs that all test the same
        // hit.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "BackToMainMenu")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Application.LoadLevel("MainMenu");   
                }
				// Drive starts play with whatever LevelCount and TimeForWave were last set,
				// including the preset from Start.
				if (hit.collider.transform.tag == "DriveButton")
				{    
                    gameObject.audio.PlayOneShot(clickSound);
                    ShowLoading();
                    Application.LoadLevel("ControlSelection");
				}
                // Level buttons are matched by object name, Level1 to Level10. Each one sets
                // LevelCount and a wave time in seconds: 240 for levels 1 and 8, 360 for level 3,
                // and 300 for the rest.
                if (hit.collider.transform.name == "Level1")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 1 Selected");
                    Constants.LevelCount = 1;
                    Constants.TimeForWave = 240f;
                    // The preview is looked up at LevelCount minus one, so Level2 shows
                    // LevelImages[1].
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level2")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 2 Selected");
                    Constants.LevelCount = 2;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level3")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 3 Selected");
                    Constants.LevelCount = 3;
                    Constants.TimeForWave = 360f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level4")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 4 Selected");
                    Constants.LevelCount = 4;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level5")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 5 Selected");
                    Constants.LevelCount = 5;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                
                if (hit.collider.transform.name == "Level6")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 6 Selected");
                    Constants.LevelCount = 6;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level7")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 7 Selected");
                    Constants.LevelCount = 7;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level8")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 8 Selected");
                    Constants.LevelCount = 8;
                    Constants.TimeForWave = 240f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level9")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 9 Selected");
                    Constants.LevelCount = 9;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
                if (hit.collider.transform.name == "Level10")
                {
                    gameObject.audio.PlayOneShot(clickSound);
                    Debug.Log("Level 10 Selected");
                    Constants.LevelCount = 10;
                    Constants.TimeForWave = 300f;
                    LevelCurrentImage.GetComponent<SpriteRenderer>().sprite = LevelImages[Constants.LevelCount - 1];
                }
            }
        }
    }

    /// <summary>
    /// to show the loading view before the gameplay scene loads
    /// </summary>
    void ShowLoading()
    {
    LoadingView.SetActive(true);
    }

    #endregion
}
