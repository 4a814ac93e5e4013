using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the example program's scenes and commands.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void SplashOpensTheMainMenuAfterOneAndAHalfSeconds()
	{
		EngineHost.Load("SplashScreen");
		// Waiting 1.4 and then 0.2 seconds brackets the switch: the scene must still be the splash
		// at 1.4 s and the main menu by 1.6 s, so a switch at 1.5 s passes and one a tenth of a
		// second later fails.
		Run("wait 1.4");
		Assert.Equal("SplashScreen", Scene);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MainMenuSeedsMissingDefaultsOrbitsTheBusAndPlays()
	{
		// A level saved beforehand must survive the menu's seeding of missing defaults, and a zero
		// time scale left from a paused game must be set back to 1 when the menu opens.
		PlayerPrefs.SetInt("Level", 4);
		Time.timeScale = 0;
		EngineHost.Load("MainMenu");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.True(PlayerPrefs.HasKey(Constants.PLAYER_PREF_RateUS));
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(1, Time.timeScale);

		Vector3 start = Obj("MenuCamera").transform.position;
		Run("wait 1");
		Assert.NotEqual(start, Obj("MenuCamera").transform.position);
		// The camera must have moved yet kept its distance to the bus to three decimal places, so
		// its motion is a turn about the bus, not a slide.
		Assert.Equal(Vector3.Distance(start, Obj("MenuBus").transform.position), Vector3.Distance(Obj("MenuCamera").transform.position, Obj("MenuBus").transform.position), 3);

		Run("tap RateUs");
		Assert.Contains("[url] market://details?id=" + Constants.GAME_PACKAGE_NAME, Output.ToString());
		Run("tap Play");
		Assert.Equal("ModeSelection", Scene);
	}

	[Fact]
	public void ModeSelectionSavesTheModeAndOpensBusSelection()
	{
		EngineHost.Load("ModeSelection");
		Run("tap Career");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Contains("[vibrate]", Output.ToString());
		Assert.Equal("BusSelection", Scene);

		// Each choice leaves the scene, so the scene is loaded again before every tap; Escape must
		// lead back to the menu just as Back does.
		EngineHost.Load("ModeSelection");
		Run("tap FreePlay");
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
		Assert.Equal(300, Constants.TimeForWave);
		Assert.Equal("BusSelection", Scene);

		EngineHost.Load("ModeSelection");
		Run("tap Back");
		Assert.Equal("MainMenu", Scene);
		EngineHost.Load("ModeSelection");
		Run("key Escape");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void BusSelectionStepsTheBusGlidesTheCameraAndSelects()
	{
		PlayerPrefs.SetInt("mode", 1);
		EngineHost.Load("BusSelection");
		// Starting from bus 0, two right-arrow taps select index 2, the yellow bus, whose
		// viewpoint the camera then heads for.
		Run("tap RightArrow", "tap RightArrow");
		Assert.Equal(2, Constants.SnakeSelection);

		float before = Vector3.Distance(Obj("MainCamera").transform.position, Obj("YellowBusView").transform.position);
		Run("wait 1");
		// Within one second the camera must close more than half of its starting distance to the
		// new viewpoint.
		Assert.True(Vector3.Distance(Obj("MainCamera").transform.position, Obj("YellowBusView").transform.position) < before / 2);

		Run("tap Select");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void LevelSelectionUnlocksSavedLevelsAndPicksOne()
	{
		// With three levels unlocked, Lock3 must be hidden and Lock4 shown, and the highest
		// unlocked level is preselected along with its preview.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3);
		EngineHost.Load("LevelSelection");
		Assert.False(Obj("Lock3").activeSelf);
		Assert.True(Obj("Lock4").activeSelf);
		Assert.Equal(3, Constants.LevelCount);
		Assert.Equal("level3", Get<SpriteRenderer>("Preview").sprite.name);

		Run("tap Level2");
		Assert.Equal(2, Constants.LevelCount);
		Assert.Equal(300, Constants.TimeForWave);
		Assert.Equal("level2", Get<SpriteRenderer>("Preview").sprite.name);

		Run("tap Drive");
		Assert.Equal("ControlSelection", Scene);
	}

	[Fact]
	public void ControlSelectionSetsTheControlAndOpensGamePlay()
	{
		EngineHost.Load("ControlSelection");
		Run("tap Tilt");
		Assert.True(Constants.isaccelerometeractive);
		Assert.Equal("GamePlay", Scene);

		// Tilt and Wheel each open GamePlay, so the scene is loaded again between them and the
		// control flag is checked both ways.
		EngineHost.Load("ControlSelection");
		Run("tap Wheel");
		Assert.False(Constants.isaccelerometeractive);
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void GamePlaySetsUpTheLevelReleasesTrafficAndFailsWhenTimeRunsOut()
	{
		// Level 8 in career mode with bus 2, which must be the active bus and the follow camera's
		// target.
		Play(8, true, 2);
		Assert.True(Obj("YellowBus").activeSelf);
		Assert.Same(Obj("YellowBus").transform, Get<VehicleCamera>("FollowCamera").target);
		Assert.True(Constants.isRainActive);
		Assert.True(Get<AudioSource>("SoundManager").isPlaying);
		Assert.True(Obj("L8Stop1").activeInHierarchy);
		Assert.False(Obj("L8Stop2").activeInHierarchy);
		Assert.True(Obj("L8G0Walker0").activeInHierarchy);
		Assert.Equal(240, Constants.TimeForWave);

		// Traffic must be released between 29.9 s and 30.1 s of play.
		Run("wait 29.9");
		Assert.False(Obj("TrafficCar1").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("TrafficCar1").activeSelf);

		// 29.9 + 0.2 + 210 = 240.1 s, just past the 240 s wave time, so the level must have failed
		// by now and show the fail layer.
		Run("wait 210");
		AssertFailed();
		Assert.True(Obj("FailLayer").activeSelf);
	}

	/// <summary>
	/// Each HUD button is tapped once in turn and its effect is checked right away; the pause
	/// checks come last and the test ends paused.
	/// </summary>
	[Fact]
	public void HudButtonsPauseSwitchCamerasHonkToggleRainAndShift()
	{
		Play(1);
		Run("wait 5.1");
		Run("tap CameraSwitch");
		Assert.True(Obj("WhiteBusCamera0").activeSelf);
		Assert.True(Obj("InnerLook").activeSelf);
		Run("tap Horn");
		Assert.Contains("[sound] horn", Output.ToString());
		Run("tap Rain");
		Assert.False(Constants.isRainActive);
		Assert.False(Obj("RainPackage").activeSelf);
		Assert.Equal("rain", Get<SpriteRenderer>("Rain").sprite.name);
		Assert.Equal(1.2f, Get<Light>("Sun").intensity);
		Assert.Equal("sunny", RenderSettings.skybox.name);
		Run("tap Gear");
		Assert.Equal(0, Get<VehicleControl>("WhiteBus").accelvalueset);

		Run("tap Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Constants.isGamePaused);
		Assert.False(Get<AudioSource>("WhiteBus").isPlaying);
		Assert.True(Obj("PauseLayer").activeSelf);
		Assert.False(Obj("HUDLayer").activeSelf);
	}

	[Fact]
	public void SteeringWheelFollowsTheKeysAndRecentres()
	{
		Play(1);
		// A full right axis held for 0.2 s must give a steer of 80/270, compared to three
		// decimals, and the wheel texture must be among what the GUI drew.
		Run("wait 5.1", "axis 1", "wait 0.2");
		Assert.Equal(80f / 270, Get<VehicleControl>("WhiteBus").steer, 3);
		Assert.Contains(EngineHost.Drawn, t => t.name == "steering wheel");

		// Releasing the axis must bring steer back to exactly 0 within 0.2 s.
		Run("axis 0", "wait 0.2");
		Assert.Equal(0, Get<VehicleControl>("WhiteBus").steer);
	}

	[Fact]
	public void StopsRevealTheNextMarkerReleasePassengersAndEndTheLevel()
	{
		Play(2);
		// The first drive to the stop only prints that the bus is held; after 5 s of waiting the
		// same drive is accepted and reveals the end marker.
		Run("drive L2Stop1");
		Assert.Contains("the bus is held", Output.ToString());
		Run("wait 5", "drive L2Stop1");
		Assert.False(Obj("L2Stop1").activeInHierarchy);
		Assert.True(Obj("L2End").activeInHierarchy);
		Assert.True(Get<MovementScriptStop>("L2G0Walker0").enabled);
		Assert.True(Get<Rigidbody>("WhiteBus").isKinematic);
		Assert.False(Obj("HUDLayer").activeSelf);

		// The walker must still be shown 3.9 s after the stop and be gone by 4.2 s, standing
		// exactly on its spot.
		Run("wait 3.9");
		Assert.True(Obj("L2G0Walker0").activeSelf);
		Run("wait 0.3");
		Assert.False(Obj("L2G0Walker0").activeSelf);
		Assert.Equal(Obj("L2G0Walker0Spot").transform.position, Obj("L2G0Walker0").transform.position);

		Run("wait 1", "drive L2End");
		Assert.True(Obj("CompletionCamera").activeSelf);
		Assert.Same(Obj("WhiteBus"), Get<TrafficHitCameraScript>("CompletionCamera").Target);
		Assert.True(Get<MovementScriptStop>("L2G1Walker0").enabled);
		// Four seconds after the end marker the result screen must open with the level saved as
		// complete.
		Run("wait 4");
		Assert.Equal("GameOver", Scene);
		Assert.Equal("levelcomplete", PlayerPrefs.GetString("gameover"));
	}

	[Fact]
	public void HittingAPedestrianSlowsTimeShowsTheCloseUpAndFails()
	{
		Play(1);
		Run("wait 5", "hit Pedestrian0");
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Obj("CloseUpCamera").activeSelf);
		Assert.Same(Obj("Pedestrian0"), Get<CameraHITCloseUpLook>("CloseUpCamera").Target);
		Assert.NotEqual(Vector3.zero, Get<Rigidbody>("Pedestrian0").velocity);
		Assert.False(Obj("HUDLayer").activeSelf);
		Assert.False(Obj("Steering").activeSelf);

		Vector3 victim = Obj("Pedestrian0").transform.position, text = Obj("CrashText").transform.position;
		Run("wait 9");
		Assert.Equal(victim, Obj("Pedestrian0").transform.position);
		Assert.True(Obj("CrashText").transform.position.x > text.x);
		Assert.Equal("GamePlay", Scene);
		// 9 s plus 1.1 s puts the failure between 9 and 10.1 s after the hit.
		Run("wait 1.1");
		AssertFailed();
	}

	[Fact]
	public void PauseMenuResumesRetriesAndGoesHome()
	{
		Play(1);
		Run("wait 5", "tap Pause", "tap Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Constants.isGamePaused);
		Assert.True(Get<AudioSource>("WhiteBus").isPlaying);
		Assert.True(Obj("HUDLayer").activeSelf);
		Assert.False(Obj("PauseLayer").activeSelf);

		// Retry from the pause menu leads to control selection and must undo the pause's zero time
		// scale.
		Run("tap Pause", "tap Retry");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("ControlSelection", Scene);

		// Retry left GamePlay, so Home is tried in a freshly opened level.
		Play(1);
		Run("wait 5", "tap Pause", "tap Home");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ResultsUnlockTheNextLevelAndLeadOn()
	{
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		// Finishing level 2 with two levels unlocked raises the count to 3; each button leaves the
		// results scene, so Finish opens it again before the next one.
		Finish(2, "levelcomplete");
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.True(Obj("CompleteLayer").activeSelf);
		Assert.False(Obj("FailLayer").activeSelf);

		Run("tap CompleteNext");
		Assert.Equal("LevelSelection", Scene);
		Finish(2, "levelcomplete");
		Run("tap CompleteRetry");
		Assert.Equal("ControlSelection", Scene);
		Finish(2, "levelfail");
		Assert.True(Obj("FailLayer").activeSelf);
		Run("tap FailHome");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void TrafficStopsBehindTheBusAndGoesOnWhenClear()
	{
		Play(1);
		Run("wait 4");
		// After 4 s the first car stands behind the bus at speed 0 and must stay put for another
		// 1.1 s.
		Vector3 held = Obj("TrafficCar0").transform.position;
		Assert.Equal(0, Get<hoMove>("TrafficCar0").speed);
		Run("wait 1.1");
		Assert.Equal(held, Obj("TrafficCar0").transform.position);

		Run("drive L1End", "wait 1");
		Assert.Equal(10, Get<hoMove>("TrafficCar0").speed);
		// Once the bus drives off, one second at speed 10 must carry the car more than 9 units
		// along z.
		Assert.True(Obj("TrafficCar0").transform.position.z > held.z + 9);
	}

	[Fact]
	public void RainThunderLightningAndSentSounds()
	{
		Play(1);
		Assert.Contains("[sound] rain starts", Output.ToString());
		Run("wait 0.98");
		Assert.DoesNotContain("[sound] thunder", Output.ToString());
		// Over the next 50 frames a flash is counted each time the flash object turns from hidden
		// to shown; three are expected, and it must end hidden.
		int flashes = 0;
		bool lit = false;
		for (int frame = 0; frame < 50; frame++)
		{
			EngineHost.Step();
			if (Obj("LightningFlash").activeSelf && !lit)
				flashes++;
			lit = Obj("LightningFlash").activeSelf;
		}
		Assert.Contains("[sound] thunder", Output.ToString());
		Assert.Equal(3, flashes);
		Assert.False(lit);

		foreach (string message in new[] { "Play_BusIgnition_Sound", "Play_BusBreak_Sound", "Play_BusCrashSound_Sound" })
			Run("send SoundManager " + message);
		Assert.Contains("[sound] ignition", Output.ToString());
		Assert.Contains("[sound] brake", Output.ToString());
		Assert.Contains("[sound] crash", Output.ToString());

		// Pausing must stop the looping rain sound.
		Run("wait 5", "tap Pause");
		Assert.Contains("[sound] rain stops", Output.ToString());

		Run("tap Resume", "tap Rain", "send SoundManager Play_Horn_Sound", "wait 0.5");
		Assert.Contains("[sound] horn", Output.ToString());
		Assert.DoesNotContain("[sound] horn cut off", Output.ToString());
	}

	[Fact]
	public void GunUnlocksAreReadFromTheSavedKeys()
	{
		// The level 2 HK key alone must unlock the HK gun for levels 2 and 3 but not level 1,
		// while the AK47 is open from level 1 and the sniper stays locked at level 3.
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUNS_LEVEL2_HK, 1);
		var guns = Constants.GetGuns();
		Assert.Equal(new[] { 1, 2, 3 }, guns.Keys);
		Assert.Equal(1, guns[1][GUN_TYPE.AK47]);
		Assert.Equal(0, guns[1][GUN_TYPE.HKGUN]);
		Assert.Equal(1, guns[2][GUN_TYPE.HKGUN]);
		Assert.Equal(1, guns[3][GUN_TYPE.HKGUN]);
		Assert.Equal(0, guns[3][GUN_TYPE.SNIPER]);
	}
}
