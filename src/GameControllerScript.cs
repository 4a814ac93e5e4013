/*
 * Sets up a gameplay round. Start reads the saved mode, where 1 runs a timed level with traffic,
 * then resets the static round flags and the time scale and calls InitializeLevel. InitializeLevel
 * activates the selected bus and points the follow camera at it. In mode 1 it also turns on the
 * level's destination and mission and sets its time limit, which Update counts down before loading
 * GameOver on failure.
 */
using UnityEngine;
using System.Collections;

public class GameControllerScript : MonoBehaviour
{
	public GameObject[] Buses;
	public GameObject FollowCamera;
	public GameObject HUDLayer;
	public GameObject[] LevelDestinations;
	public GameObject[] LevelMissions; 
	public GameObject[] TrafficCars;
	public GameObject TimeBar;

	// Use this for initialization
	void Start () 
	{
		AdMob.StopAdMob ();
		if (PlayerPrefs.GetInt ("mode") == 1) {
						StartCoroutine (StartTrafficCars (30.0f));
				}

		if (PlayerPrefs.GetInt ("mode") == 0) {
			// The coroutine in mode 1 never touches index 0, so there it keeps whatever state the
			// scene gave it.
			TrafficCars[0].SetActive(false);	
		}



		// A pedestrian crash leaves the time scale at 0.2 and pause leaves it at 0, and both
		// survive the scene load, so it is reset here.
		Time.timeScale = 1;
		Constants.IsLevelCompleted = false;
		Constants.isendPosition = false;
		Constants.isGameOver=false;
		Constants.isGamePaused=false;
        Debug.Log("time for wave is "+Constants.TimeForWave);
		InitializeLevel ();
	}

	void Update()
	{
		// Career play counts the level's time down; a time scale of 0 (pause) holds it.
		if (PlayerPrefs.GetInt ("mode") == 1) Constants.TimeForWave -= Time.deltaTime;
		if (PlayerPrefs.GetInt ("mode") == 1 && Constants.TimeForWave < 0.5f) {
						// The guard makes the fail result and the scene load happen once, even if
						// Update runs again before GameOver loads.
						if (Constants.isGameOver == false) {
								Constants.isGameOver = true;
				PlayerPrefs.SetString ("gameover", "levelfail");
				Application.LoadLevel ("GameOver");
						}
				}
	}

	public void InitializeLevel()
	{
		Buses[Constants.SnakeSelection].SetActive(true);
		// Flips the shared rain flag at every level start and plays or stops the SoundManager's
		// AudioSource to match the new value.
		if(Constants.isRainActive!=true)
		{
			Constants.isRainActive=true;
			GameObject.Find("SoundManager").audio.Play();
		}else
		{
			Constants.isRainActive= false;
			GameObject.Find("SoundManager").audio.Stop();
		}
		FollowCamera.GetComponent<VehicleCamera>().target=Buses[Constants.SnakeSelection].transform;
	
		if (PlayerPrefs.GetInt ("mode") == 1) {
						LevelDestinations [Constants.LevelCount - 1].SetActive (true);
						LevelMissions[Constants.LevelCount-1].SetActive (true);
						Debug.Log ("Level is initialized");

						Debug.Log ("Level count value is " + Constants.LevelCount);

						Constants.IsLevelCompleted = false;
						Constants.isGameOver = false;
						Time.timeScale = 1;
						// Levels 1 and 8 get 240 s, level 3 gets 360 s, and the rest up to 10 get
						// 300 s; any other LevelCount keeps the previous TimeForWave.
						if (Constants.LevelCount == 1) {
								Constants.TimeForWave = 240;
						}

						if (Constants.LevelCount == 2) {
								Constants.TimeForWave = 300;
						}

						if (Constants.LevelCount == 3) {
								Constants.TimeForWave = 360;
						}

						if (Constants.LevelCount == 4) {
								Constants.TimeForWave = 300;
						}
						if (Constants.LevelCount == 5) {
								Constants.TimeForWave = 300;
						}
						if (Constants.LevelCount == 6) {
								Constants.TimeForWave = 300;
						}

						if (Constants.LevelCount == 7) {
								Constants.TimeForWave = 300;
						}
						if (Constants.LevelCount == 8) {
								Constants.TimeForWave = 240;
						}
						if (Constants.LevelCount == 9) {
								Constants.TimeForWave = 300;
						}
						if (Constants.LevelCount == 10) {
								Constants.TimeForWave = 300;
						}
				} else {
						TimeBar.SetActive (false);
				} 
		

	}

	/// <summary>
	/// Turns on TrafficCars 1 to 10, one every waitTime seconds of scaled time. With 30 s the first
	/// appears at 30 s and the last at 300 s, so the array needs at least 11 entries.
	/// </summary>
	IEnumerator StartTrafficCars(float waitTime) 
	{
		yield return new WaitForSeconds (waitTime);
				TrafficCars[1].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[2].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[3].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[4].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[5].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[6].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[7].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[8].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[9].SetActive(true);
				yield return new WaitForSeconds (waitTime);
				TrafficCars[10].SetActive(true);

	}
}
