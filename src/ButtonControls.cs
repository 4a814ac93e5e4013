/*
 * Drives the in-game HUD. Each frame it casts a ray from hudCamera through the pointer. On a
 * left-click it checks the tag of the hit collider to pause, cycle the selected bus's cameras,
 * sound the horn, toggle rain or cycle the gear. The selected bus is
 * Buses[Constants.SnakeSelection], and its VehicleControl receives the gear as accelvalueset. Rain
 * state lives in the static Constants.isRainActive. Start rebuilds the button sprite, rain
 * objects, light intensity and skybox from it, and the rain button repeats that setup after
 * flipping the flag.
 */
using UnityEngine;

public class ButtonControls : MonoBehaviour
{
    public Camera hudCamera;
    private RaycastHit hit;
    private Ray myRay;
    public GameObject PauseLayer;
    public GameObject HUDLayer;
    public GameObject InnerLook;
    public GameObject[] Buses;
    public Camera[] BlueBusCams;
    public Camera[] GreyBusCams;
    public Camera[] RedBusCams;
    public Camera[] WhiteBusCams;
    public Camera[] YellowBusCams;
    public GameObject GearButton;
    public Sprite[] GearSprites;
    /// <summary>
    /// Index into GearSprites; 0 matches the accelvalueset of 1 that Start sets.
    /// </summary>
    private int GearIndex;
    public GameObject RainPackage;
	public GameObject Lighteffect;
    public GameObject RainButton;
    public Sprite RainSprite;
    public Sprite SunSprite;
    private VehicleControl driveScript;
    /// <summary>
    /// Index of the camera the next camera-switch tap will show.
    /// </summary>
    private int CameraIndex=0;
	public Material SunnySkyBox;
	public Material OverCastSkyBox;
	// Use this for initialization
    void Start()
    {
        // Constants.SnakeSelection has to be a valid index into Buses, and that bus needs a
        // VehicleControl.
        driveScript = Buses[Constants.SnakeSelection].GetComponent<VehicleControl>();
        driveScript.accelvalueset = 1;
        if(Constants.isRainActive==true)
        {
            RainButton.GetComponent<SpriteRenderer>().sprite = SunSprite;
            RainPackage.SetActive(true);
			Lighteffect.GetComponent<Light>().intensity=0.6f;
			RenderSettings.skybox=OverCastSkyBox;
        }else{
            RainButton.GetComponent<SpriteRenderer>().sprite = RainSprite;
            RainPackage.SetActive(false);
			Lighteffect.GetComponent<Light>().intensity=1.2f;
			RenderSettings.skybox=SunnySkyBox;
            
        }

	}
	
    // Update is called once per frame
    void Update()
    {
        myRay = hudCamera.ScreenPointToRay(Input.mousePosition);
        // The ray is cast every frame but only acted on in the frame the left button goes down.
        if (Physics.Raycast(myRay, out hit))
        {
				if (Input.GetMouseButtonDown(0)) ///pause
				{
						if(hit.collider.tag=="PauseButton")
						{
							// An AdMob interstitial is requested on each pause tap, before the
							// game stops.
							AdMob.showInterstitial();
								Debug.Log("Pause Button Hit");
								// Stops the AudioSource of the object tagged car. The time scale
								// of 0 that follows freezes physics and scaled-time updates until
								// something sets it back.
								GameObject.FindWithTag("car").audio.Stop();
								Constants.isGamePaused=true;
								Time.timeScale=0.0f;
								PauseLayer.SetActive(true);
								HUDLayer.SetActive(false);
						}

						// Each tap shows the camera at CameraIndex, hides the rest and advances the
						// index, wrapping to 0. With 3 cameras, taps show 0, 1, 2, 0. InnerLook is
						// on only while camera 0 shows. SnakeSelection 0 to 4 maps to White, Grey,
						// Yellow, Red and Blue, in that order.
						if (hit.collider.tag == "CameraSwitchButton") {

						
							Debug.Log ("Value of Snake selection is" + Constants.SnakeSelection);

								if (Constants.SnakeSelection == 0) {
										Debug.Log ("Value of CameraIndex is" + CameraIndex);

										if (CameraIndex == 0) {
												InnerLook.SetActive (true);
										} else {
												InnerLook.SetActive (false);
										}

										Debug.Log ("Camera Switch Button Hit");

										for (int jk = 0; jk<WhiteBusCams.Length; jk++) {
												if (jk == CameraIndex) {
														WhiteBusCams [jk].gameObject.SetActive (true);
												} else {
														WhiteBusCams [jk].gameObject.SetActive (false);
												}
										}

										// CameraIndex is shared by every bus branch and is never
										// reset, so it must stay below the camera count of the
										// selected bus.
										if (CameraIndex < WhiteBusCams.Length - 1) {
												CameraIndex++;
										} else {
												CameraIndex = 0;
										}
								}

								// Same steps as the branch above, applied to GreyBusCams. The
								// branches are separate ifs, but only the one equal to
								// SnakeSelection matches.
								if (Constants.SnakeSelection == 1) {

										if (CameraIndex == 0) {
												InnerLook.SetActive (true);
										} else {
												InnerLook.SetActive (false);
										}
										Debug.Log ("Camera Switch Button Hit");

										for (int jk = 0; jk<GreyBusCams.Length; jk++) {
												if (jk == CameraIndex) {
														GreyBusCams [jk].gameObject.SetActive (true);
												} else {
														GreyBusCams [jk].gameObject.SetActive (false);
												}
										}
							
										if (CameraIndex < GreyBusCams.Length - 1) {
												CameraIndex++;
										} else {
												CameraIndex = 0;
										}
								}
						
								if (Constants.SnakeSelection == 2) {
									if (CameraIndex == 0) {
											InnerLook.SetActive (true);
									} else {
											InnerLook.SetActive (false);
									}
									Debug.Log ("Camera Switch Button Hit");
									
									for (int jk = 0; jk<YellowBusCams.Length; jk++) {
											if (jk == CameraIndex) {
													YellowBusCams [jk].gameObject.SetActive (true);
											} else {
													YellowBusCams [jk].gameObject.SetActive (false);
											}
									}
									
									if (CameraIndex < YellowBusCams.Length - 1) {
											CameraIndex++;
									} else {
											CameraIndex = 0;
									}
								}

								if (Constants.SnakeSelection == 3) {
									if (CameraIndex == 0) {
											InnerLook.SetActive (true);
									} else {
											InnerLook.SetActive (false);
									}
									
									Debug.Log ("Camera Switch Button Hit");
									
									for (int jk = 0; jk<RedBusCams.Length; jk++) {
											if (jk == CameraIndex) {
													RedBusCams [jk].gameObject.SetActive (true);
											} else {
													RedBusCams [jk].gameObject.SetActive (false);
											}
									}
									
									if (CameraIndex < RedBusCams.Length - 1) {
											CameraIndex++;
									} else {
											CameraIndex = 0;
									}
								}

								if (Constants.SnakeSelection == 4) {
									if (CameraIndex == 0) {
											InnerLook.SetActive (true);
									} else {
											InnerLook.SetActive (false);
									}
									
									Debug.Log ("Camera Switch Button Hit");
									
									for (int jk = 0; jk<BlueBusCams.Length; jk++) {
											if (jk == CameraIndex) {
													BlueBusCams [jk].gameObject.SetActive (true);
											} else {
													BlueBusCams [jk].gameObject.SetActive (false);
											}
									}
									
									if (CameraIndex < BlueBusCams.Length - 1) {
											CameraIndex++;
									} else {
											CameraIndex = 0;
									}
								}

                
						}



						if (hit.collider.tag == "HornButton") {
								Debug.Log ("Horn Button Hit");
								// Reaches the horn through SendMessage, by method name, on the
								// GameObject found under the name SoundManager.
								GameObject.Find ("SoundManager").SendMessage ("Play_Horn_Sound");
						}

                    if(hit.collider.tag=="ChangeRain")
                    {
							// Flips the shared flag first, then applies the look of the new state.
							// Rain gives the sun sprite on the button, the overcast skybox and
							// light 0.6. No rain gives the rain sprite, the sunny skybox and light
							// 1.2.
							Constants.isRainActive = !Constants.isRainActive;
							if (Constants.isRainActive == true) {
									RainButton.GetComponent<SpriteRenderer> ().sprite = SunSprite;
									RainPackage.SetActive (true);
									Lighteffect.GetComponent<Light> ().intensity = 0.6f;
									RenderSettings.skybox = OverCastSkyBox;
							} else {
									RainButton.GetComponent<SpriteRenderer> ().sprite = RainSprite;
									RainPackage.SetActive (false);
									Lighteffect.GetComponent<Light> ().intensity = 1.2f;
									RenderSettings.skybox = SunnySkyBox;
							}
                    }


						if (hit.collider.tag == "GearButton") {
								Debug.Log ("Gear Button Hit");
								// Cycles GearIndex through the sprites and wraps to 0; with three
								// sprites, taps give 1, 2, 0.
								if (GearIndex < GearSprites.Length - 1) {
										GearIndex++;
								} else {
										GearIndex = 0;
								}
								GearButton.GetComponent<SpriteRenderer> ().sprite = GearSprites [GearIndex];
								// Gears 0, 1 and 2 set accelvalueset to 1, 0 and -1; any higher
								// index leaves it as it was.
								if (GearIndex == 0) {
										driveScript.accelvalueset = 1;
								}
								if (GearIndex == 1) {
										driveScript.accelvalueset = 0;
								}
								if (GearIndex == 2) {
										driveScript.accelvalueset = -1;
								}

						}
			
				}

    }
}
}
