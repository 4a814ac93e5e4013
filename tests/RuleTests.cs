/*
 * Each test drives the game through the host inherited from GameTest. It loads a scene or starts a
 * level with Play or Finish, then feeds scripted input to Run as taps, keys, waits, drags, axis
 * values, drives and hits. It then checks object visibility, static Constants fields, PlayerPrefs,
 * the current Scene and the captured Output log. PlayerPrefs and Constants values are set before
 * the scene that reads them is loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void QuitDialogShowsOnBackAndAnswersNoOrYes()
	{
		EngineHost.Load("MainMenu");
		// On the main menu, Escape both logs an interstitial ad and opens the quit dialog.
		Run("key Escape");
		Assert.Contains("[ad] AdMob interstitial", Output.ToString());
		Assert.True(Obj("QuitDialog").activeSelf);
		Run("tap No");
		Assert.False(Obj("QuitDialog").activeSelf);
		Assert.False(EngineHost.HasQuit);
		// Escape reopens the dialog after No closed it, and only Yes actually quits.
		Run("key Escape", "tap Yes");
		Assert.True(EngineHost.HasQuit);
	}

	[Fact]
	public void BusArrowsStopAtTheirBoundsAndRouteByMode()
	{
		// With mode 0 stored before the scene loads, Select leads to ControlSelection.
		PlayerPrefs.SetInt("mode", 0);
		EngineHost.Load("BusSelection");
		// The short wait lets the arrows take their initial visibility, with the left arrow hidden
		// at index 0.
		Run("wait 0.1");
		Assert.False(Obj("LeftArrow").activeSelf);
		// At index 0, a tap on the left arrow leaves the selection unchanged.
		Run("tap LeftArrow");
		Assert.Equal(0, Constants.SnakeSelection);
		// Four taps from 0 stop at 3, so the fourth tap changes nothing and hides the right arrow.
		Run("tap RightArrow", "tap RightArrow", "tap RightArrow", "tap RightArrow");
		Assert.Equal(3, Constants.SnakeSelection);
		Assert.False(Obj("RightArrow").activeSelf);
		Assert.True(Obj("LeftArrow").activeSelf);

		Run("tap Select");
		Assert.Equal("ControlSelection", Scene);
		// The scene is reloaded because Select has already left it.
		EngineHost.Load("BusSelection");
		Run("tap Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void LevelsPastTheUnlockedCountCannotBePicked()
	{
		// With 2 levels unlocked, Level3 has no collider, so the tap does nothing and level 2
		// stays picked and previewed.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		EngineHost.Load("LevelSelection");
		Run("tap Level3");
		Assert.Equal(2, Constants.LevelCount);
		Assert.Equal("level2", Get<SpriteRenderer>("Preview").sprite.name);
		Assert.Null(Obj("Level3").GetComponent<BoxCollider>());

		// A stored count of 11 exceeds the 10 levels, and the scene must clamp it to 10 without
		// logging an error.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 11);
		EngineHost.Load("LevelSelection");
		Run("wait 0.1");
		Assert.DoesNotContain("[error]", Output.ToString());
		Assert.Equal(10, Constants.LevelCount);
		Assert.Equal("level10", Get<SpriteRenderer>("Preview").sprite.name);
		Run("tap Level3");
		Assert.Equal(3, Constants.LevelCount);

		// Escape and the Back button both return to MainMenu.
		Run("key Escape");
		Assert.Equal("MainMenu", Scene);
		EngineHost.Load("LevelSelection");
		Run("tap Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void TimeOutFailsOnlyInCareer()
	{
		// With false as the second argument, traffic, the time bar and destinations stay hidden
		// and the limit is not counted down: a 0.4 s limit outlasts a 1 s wait.
		Play(1, false);
		Assert.False(Obj("TrafficCar0").activeSelf);
		Assert.False(Obj("TimeBar").activeSelf);
		Assert.False(Obj("Level1Destinations").activeSelf);
		Constants.TimeForWave = 0.4f;
		Run("wait 1");
		Assert.Equal(0.4f, Constants.TimeForWave);
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void PauseHoldsTheTimeLimitAndTheWaits()
	{
		Play(1);
		// The time left is read after pausing, so 40 paused seconds must change neither it nor the
		// traffic spawn.
		Run("wait 5", "tap Pause");
		float left = Constants.TimeForWave;
		Run("wait 40");
		Assert.Equal(left, Constants.TimeForWave);
		Assert.False(Obj("TrafficCar1").activeSelf);

		// Unpaused play totals 5 + 24.8 = 29.8 s with TrafficCar1 still hidden, and 30.1 s once it
		// appears.
		Run("tap Resume", "wait 24.8");
		Assert.False(Obj("TrafficCar1").activeSelf);
		Run("wait 0.3");
		Assert.True(Obj("TrafficCar1").activeSelf);
		// Over 25.1 running seconds, more than 24 must come off the limit.
		Assert.True(Constants.TimeForWave < left - 24);
	}

	[Fact]
	public void GearAndCameraButtonsCycle()
	{
		Play(1, true, 3);
		Run("wait 5.1");
		VehicleControl drive = Get<VehicleControl>("RedBus");
		// The gear starts at 1, and taps cycle it through 0 and -1 back to 1, which shows the
		// drive sprite.
		Assert.Equal(1, drive.accelvalueset);
		float[] gears = { 0, -1, 1 };
		foreach (float gear in gears)
		{
			Run("tap Gear");
			Assert.Equal(gear, drive.accelvalueset);
		}
		Assert.Equal("drive", Get<SpriteRenderer>("Gear").sprite.name);

		// Each tap shows exactly one of the three cameras, in the order 0, 1, 2, wrapping to 0.
		// InnerLook is shown only with camera 0.
		int[] shown = { 0, 1, 2, 0 };
		foreach (int camera in shown)
		{
			Run("tap CameraSwitch");
			for (int c = 0; c < 3; c++)
				Assert.Equal(c == camera, Obj("RedBusCamera" + c).activeSelf);
			Assert.Equal(camera == 0, Obj("InnerLook").activeSelf);
		}
	}

	[Fact]
	public void WheelTurnsByTouchWithinItsLimitRecentresAndShowsOnlyForWheelControl()
	{
		EngineHost.Platform = RuntimePlatform.Android;
		Play(1);
		Run("wait 5.1", "drag 90");
		// The wheel reads each step a frame late, and recentres 14 degrees on the frame it is let go.
		Assert.Equal((85f - 14) / 270, Get<VehicleControl>("WhiteBus").steer, 3);
		Run("wait 0.2");
		// 0.2 s after release, the wheel is fully recentred.
		Assert.Equal(0, Get<VehicleControl>("WhiteBus").steer);

		EngineHost.Platform = RuntimePlatform.WindowsEditor;
		Play(1);
		// In the editor, the wheel follows the axis, and holding -1 for 2 s reaches -278/270,
		// about -1.03.
		Run("wait 5.1", "axis -1", "wait 2");
		Assert.Equal(-278f / 270, Get<VehicleControl>("WhiteBus").steer, 3);

		// Turning on the accelerometer removes the wheel from drawing and logs that it is hidden.
		Constants.isaccelerometeractive = true;
		Run("wait 0.1");
		Assert.Empty(EngineHost.Drawn);
		Assert.Contains("[screen] hides steering wheel", Output.ToString());
	}

	[Fact]
	public void PassengerGroupLeavesOnlyAtItsOwnStop()
	{
		Play(4);
		// Reaching stop 2 first neither holds the bus nor shows group 1.
		Run("wait 5", "drive L4Stop2");
		Assert.False(Get<Rigidbody>("WhiteBus").isKinematic);
		Assert.False(Obj("L4Group1").activeSelf);

		// At stop 1, only group 0's walker starts, and group 1 appears waiting.
		Run("drive L4Stop1");
		Assert.True(Get<MovementScriptStop>("L4G0Walker1").enabled);
		Assert.True(Obj("L4Group1").activeSelf);
		Assert.False(Get<MovementScriptStop>("L4G1Walker0").enabled);
		Assert.False(Obj("L4Group2").activeSelf);

		// Stop 2 then starts group 1's walker, while group 2 stays hidden.
		Run("wait 5", "drive L4Stop2");
		Assert.True(Get<MovementScriptStop>("L4G1Walker0").enabled);
		Assert.False(Obj("L4Group2").activeSelf);
	}

	[Fact]
	public void EveryLevelEndsThroughItsStopsInOrder()
	{
		for (int level = 1; level <= 10; level++)
		{
			Play(level);
			Run("wait 5");
			// The loop ends at the first stop number a level lacks, so levels with different stop
			// counts all work.
			for (int stop = 1; EngineHost.Objects.Any(o => o.name == "L" + level + "Stop" + stop); stop++)
				Run("drive L" + level + "Stop" + stop, "wait 5");
			Run("drive L" + level + "End", "wait 4");
			Assert.Equal("GameOver", Scene);
			Assert.Equal("levelcomplete", PlayerPrefs.GetString("gameover"));
		}
		// The log is checked once after all ten levels have ended.
		Assert.DoesNotContain("[error]", Output.ToString());
	}

	[Fact]
	public void TrafficCrashKeepsTimeAndFailsAfterFourSeconds()
	{
		Play(1);
		// A crash leaves time running and points the traffic camera at the car that was hit.
		Run("wait 5", "hit TrafficCar0");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("TrafficCamera").activeSelf);
		Assert.Same(Obj("TrafficCar0"), Get<TrafficHitCameraScript>("TrafficCamera").Target);
		// Failure comes between 3.9 s and 4.1 s after the crash.
		Run("wait 3.9");
		Assert.Equal("GamePlay", Scene);
		Run("wait 0.2");
		AssertFailed();
	}

	[Fact]
	public void WeatherAlternatesEachLevelAndThundersOnlyInRain()
	{
		Play(1);
		Assert.True(Obj("RainPackage").activeSelf);
		Assert.Equal("sun", Get<SpriteRenderer>("Rain").sprite.name);
		// A second start of the same level turns rain off.
		Play(1);
		Assert.False(Constants.isRainActive);
		Assert.False(Obj("RainPackage").activeSelf);
		// With rain off, 16.1 s pass with no thunder sound.
		Run("wait 16.1");
		Assert.False(Get<AudioSource>("SoundManager").isPlaying);
		Assert.DoesNotContain("[sound] thunder", Output.ToString());
	}

	[Fact]
	public void OnlyClearingTheHighestUnlockedLevelUnlocksTheNext()
	{
		// With 3 unlocked, clearing level 1 or failing level 3 keeps 3, and clearing level 3
		// raises it to 4.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3);
		Finish(1, "levelcomplete");
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Finish(3, "levelfail");
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Finish(3, "levelcomplete");
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
	}

	[Fact]
	public void RateUsShowsEveryThirdCompletionUntilLiked()
	{
		for (int completion = 1; completion <= 6; completion++)
		{
			Finish(1, "levelcomplete");
			// Completions 3 and 6 show the rate layer in place of the complete layer.
			Assert.Equal(completion % 3 == 0, Obj("RateUsLayer").activeSelf);
			Assert.Equal(completion % 3 != 0, Obj("CompleteLayer").activeSelf);
		}
		Run("tap ILikeIt");
		Assert.Contains("[url] market://details?id=" + Constants.GAME_PACKAGE_NAME, Output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_RateUS));
		Assert.False(Obj("RateUsLayer").activeSelf);
		Assert.True(Obj("CompleteLayer").activeSelf);
		// Completion 9 is a multiple of 3, yet the stored like keeps the rate layer hidden.
		for (int completion = 7; completion <= 9; completion++)
		{
			Finish(1, "levelcomplete");
			Assert.False(Obj("RateUsLayer").activeSelf);
		}

		// The counter is set to 2 so the next completion is the third, and NotNow then returns to
		// the complete layer.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_RateUS, 0);
		Constants.RateUsCounter = 2;
		Finish(1, "levelcomplete");
		Run("tap NotNow");
		Assert.False(Obj("RateUsLayer").activeSelf);
		Assert.True(Obj("CompleteLayer").activeSelf);
	}
}
