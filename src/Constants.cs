/*
 * Static holders for game-wide state and PlayerPrefs key strings. Being static, the values outlive
 * Application.LoadLevel scene changes. That is how menu choices such as bus, control scheme, level
 * and rain reach the gameplay and game-over scenes, and why the scene that starts a round has to
 * reset the round flags. GetGuns builds a per-level table of which guns are available.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constants : MonoBehaviour
{
	/// <summary>
	/// Index of the chosen bus. ButtonControls and GameControllerScript use it directly as an index
	/// into their Buses arrays, and ButtonControls has branches for 0 to 4.
	/// </summary>
	public static int SnakeSelection;
    #region ConstantVariables
    public static string GAME_PACKAGE_NAME = "com.example.police.car.parking.ultra";
    public static string PLAY_FIRST_TIME = "play_first_time";
    public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";
    public static string PLAYER_PREF_GUNS_UNLOCKED = "guns_unlocked";
    public static string PLAYER_PREF_SUBLEVELS_UNLOCKED = "sub_levels_unlocked";
    public static string PLAYER_PREF_CURRENCY = "set_currency_value";
    public static string PLAYER_PREF_TRAINING = "level_training";
    public static string PLAYER_PREF_STARTPOSITION = "start_position";
	public static string PLAYER_PREF_STARTPOSITION1 = "start_position1";
    public static string PLAYER_PREF_FIRINGSTART = "start_firing";
    public static string PLAYER_PREF_RateUS="rateusrated";
    public static string MISSION1WAVECOUNT = "mission1_wavecount";
    public static string MISSION2WAVECOUNT = "mission2_wavecount";
    public static string MISSION3WAVECOUNT = "mission3_wavecount";
    /// <summary>
    /// Enum ToString gives the member name, so this key is Level2_ followed by the name of
    /// GUN_TYPE.HKGUN.
    /// </summary>
    public static string PLAYER_PREF_GUNS_LEVEL2_HK = "Level2_"+GUN_TYPE.HKGUN.ToString();
    public static string PLAYER_PREF_GUNS_LEVEL3_M4A1 = "Level3_" + GUN_TYPE.M4A1.ToString();
    public static string PLAYER_PREF_GUNS_LEVEL3_SNIPER = "Level3_" + GUN_TYPE.SNIPER.ToString();
    public static string GAME_SOUNDS = "game_sound";
    public static string GAME_MUSIC = "game_music";
    public static string BEST_SCORE = "best_score";
    public static string RATE = "rate";


    #endregion
    public static int selectedLevel = 1;
    public static float EnemyHealth = 25; 
    public static float playerTotalHealth=250;
    public static float PlayerHealth;
    public static float SoldierHealth = 10;
    /// <summary>
    /// Only a default. In mode 1, GameControllerScript.InitializeLevel replaces it per level and
    /// Update counts it down, failing the level once it drops below 0.5.
    /// </summary>
    public static float TimeForWave = 120;
    public static float M4GunReload=24;
    public static float AK47GunReload=15;
    public static float SniperGunReload=1;
    public static float SniperGunFired = 8;
    public static float M9GunReload=12;
    public static float HKGunReload=18;
	/// <summary>
	/// Read by ButtonControls and LightningScript. GameControllerScript.InitializeLevel flips it at
	/// each level start, and the rain button flips it again.
	/// </summary>
	public static bool isRainActive=false;
	/// <summary>
	/// Set by ControlSelectionScript: true for the accelerometer button, false for the steering
	/// button.
	/// </summary>
	public static bool isaccelerometeractive = false;
	/// <summary>
	/// Counts level completions handled by GameOverScript since the app started; it is not saved to
	/// PlayerPrefs.
	/// </summary>
	public static int RateUsCounter=0;
    /// <summary>
    /// Level number counted from 1. GameControllerScript reads LevelDestinations and LevelMissions
    /// at LevelCount - 1 and sets times for levels 1 to 10.
    /// </summary>
    public static int LevelCount=0;
    public static int WaveMaxCount= 5;
    public static int WaveCount=0;
    public static int GunCount=1;
    public static bool isGameOver=false;
    public static bool IsLevelCompleted=false;
    public static bool isGamePaused=false;
    public static bool isGameSlow=false;
	public static bool isGameZoom=false;
    public static bool cube1Parked=false;
    public static bool cube2Parked=false;
    public static bool cube3Parked=false;
    public static bool cube4Parked=false;
    /// <summary>
    /// Read from PlayerPrefs once, when the class is first initialized; PlayerPrefs.GetInt returns
    /// 0 for a key that was never set.
    /// </summary>
    public static int Currency=PlayerPrefs.GetInt(PLAYER_PREF_CURRENCY);
    public static int TrainingSoldier=1;
    public static int Mission1WaveCount=0;
    public static int Mission2WaveCount=0;
    public static int Mission3WaveCount=0;
    public static int HKGunPrice=2500;
    public static int M4A1GunPrice=4000;
    public static int SniperGunPrice=5000;
    public static float SoldierBulletHitPlayerHealthFactor=1;
    public static float PlayerBulletFactorSniperGun=10;
    public static float PlayerBulletFactorM4A1Gun = 2;
    public static float PlayerBulletFactorAK47Gun = 3;
    public static float PlayerBulletFactorM9 = 1;
    public static float PlayerBulletFactorHK = 4;
    public static GUN_TYPE CurrentGunType=GUN_TYPE.M4A1;
    public static float ENEMY_SOLDIER_SCORE = 100;
    public static float Score = 0;
    public static int LevelCompletedKills=0;
    public static int LevelCompletedHeadShots=0;
    public static int LevelCompletionAccuracy = 0;
    public static int LevelCompletionCurrency = 0;
    public static int MissionCompletedKills = 0;
    public static int MissionCompletedHeadShots = 0;
    public static int MissionCompletionAccuracy = 0;
    public static int MissionCompletionCurrency = 0;
	public static bool isendPosition=false;

    public static Dictionary<int, Dictionary<GUN_TYPE, int>> LevelGunsDictionary;
    /// <summary>
    /// Builds a new table on each call, mapping levels 1, 2 and 3 to gun availability (1 available,
    /// 0 not). AK47 and M9GUN are 1 on every level. HKGUN comes from the level-2 key on levels 2
    /// and 3, and M4A1 and SNIPER come from their level-3 keys on level 3, so unsaved keys read as
    /// 0. The table is returned, not stored in LevelGunsDictionary.
    /// </summary>
    public static Dictionary<int, Dictionary<GUN_TYPE, int>> GetGuns()
    {
        Dictionary<int, Dictionary<GUN_TYPE, int>> GunsDictionary = new Dictionary<int, Dictionary<GUN_TYPE, int>>();
        Dictionary<GUN_TYPE, int> subList1 = new Dictionary<GUN_TYPE, int>();
        subList1.Add(GUN_TYPE.AK47, 1);
        subList1.Add(GUN_TYPE.M9GUN, 1);
        subList1.Add(GUN_TYPE.HKGUN, 0);
        subList1.Add(GUN_TYPE.M4A1, 0);
        subList1.Add(GUN_TYPE.SNIPER,0);
        
        Dictionary<GUN_TYPE, int> subList2 = new Dictionary<GUN_TYPE, int>();
        subList2.Add(GUN_TYPE.HKGUN, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
        subList2.Add(GUN_TYPE.M9GUN, 1);
        subList2.Add(GUN_TYPE.AK47, 1);
        subList2.Add(GUN_TYPE.M4A1, 0);
        subList2.Add(GUN_TYPE.SNIPER, 0);

        Dictionary<GUN_TYPE, int> subList3 = new Dictionary<GUN_TYPE, int>();
        subList3.Add(GUN_TYPE.M4A1, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_M4A1));
        subList3.Add(GUN_TYPE.SNIPER, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_SNIPER));
        subList3.Add(GUN_TYPE.HKGUN, PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
        subList3.Add(GUN_TYPE.M9GUN, 1);
        subList3.Add(GUN_TYPE.AK47, 1);

        GunsDictionary.Add(1, subList1);
        GunsDictionary.Add(2, subList2);
        GunsDictionary.Add(3, subList3);
        
        return GunsDictionary;
    }
}
