/*
 * Holds static flags, counters and PlayerPrefs key strings that survive scene loads. Its
 * SnakeSelection, LevelCount and other like-named fields are separate storage from the ones in
 * Constants.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{
	public static bool isbusselection;
	public static int SnakeSelection;
	public static int Lives;
	public static float TimeForWave;
	public static bool isGameSlow;
	public static int LevelCount;
	public static bool isPaused;
	public static bool isGameOver;
	public static bool IsLevelCompleted;
	public static bool isendPosition;
	public static string remove_Ads_Preference_Tag = "showAds";
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "chsbs_remove_ads";
	public static string PLAYER_PREF_LEVELS_UNLOCKED = "levelsunlocked";

}
