using UnityEngine;

/// <summary>
/// Builds each scene the scripts load, as the engine's scene files would: the objects the scripts
/// look up, tap or switch, with the names and tags they test, wired through their public fields.
/// Art and sounds are blank placeholders with a name. The cameras that taps go through sit at
/// (400, 240, -100), so a screen pixel (x, y) looks at world (x, y); the 3D world lies at x 4000
/// and beyond, out of the taps' way.
/// </summary>
public static class Scenes
{
	public static readonly string[] BusNames = { "WhiteBus", "GreyBus", "YellowBus", "RedBus", "BlueBus" };

	// For levels 1 to 10: the stops before the end that BusCollisionTargetScript reads, and the
	// passenger groups it reads.
	static readonly int[] Stops = { 0, 1, 2, 2, 3, 0, 4, 2, 5, 4 };
	static readonly int[] Groups = { 1, 2, 2, 3, 3, 1, 4, 3, 4, 5 };

	public static void Register()
	{
		EngineHost.Scenes["SplashScreen"] = () => Obj("Splash").AddComponent<SplashScreenScript>();
		EngineHost.Scenes["MainMenu"] = MainMenu;
		EngineHost.Scenes["ModeSelection"] = ModeSelection;
		EngineHost.Scenes["BusSelection"] = BusSelection;
		EngineHost.Scenes["LevelSelection"] = LevelSelection;
		EngineHost.Scenes["ControlSelection"] = ControlSelection;
		EngineHost.Scenes["GamePlay"] = GamePlay;
		EngineHost.Scenes["GameOver"] = GameOver;
	}

	static void MainMenu()
	{
		MainMenuScript menu = Menu<MainMenuScript>("MainMenu");
		menu.HUDCamera = TapCamera("HUDCamera");
		menu.PlayButton = Button("Play", null, "Untagged", 400, 380);
		menu.FeedbakButton = Button("RateUs", null, "Untagged", 400, 100);
		menu.dialog = Obj("QuitDialog", null, "Untagged", false);
		menu.dialogYesButton = Button("Yes", menu.dialog, "Untagged", 300, 300);
		menu.dialogNoButton = Button("No", menu.dialog, "Untagged", 500, 300);
		GameObject bus = Obj("MenuBus");
		bus.transform.position = new Vector3(5000, 0, 0);
		GameObject camera = Obj("MenuCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<MianMenuCameraRotationScript>().Target = bus;
	}

	static void ModeSelection()
	{
		ModeSelectionScript mode = Menu<ModeSelectionScript>("ModeSelection");
		mode.hudCamera = TapCamera("MainCamera", "MainCamera");
		mode.hudCamera.gameObject.AddComponent<AudioSource>();
		mode.carrerButton = Button("Career", null, "Untagged", 250, 240);
		mode.freemodeButton = Button("FreePlay", null, "Untagged", 550, 240);
		mode.backButton = Button("Back", null, "Untagged", 60, 440);
		mode.loadingObj = Obj("Loading", null, "Untagged", false);
	}

	static void BusSelection()
	{
		SnakeSelectionScript select = Menu<SnakeSelectionScript>("BusSelection");
		select.HudCamera = TapCamera("HUDCamera");
		select.RightArrow = Button("RightArrow", null, "RightArrow", 740, 240);
		select.LeftArrow = Button("LeftArrow", null, "leftArrow", 60, 240);
		Button("Select", null, "Selectbutton", 400, 60);
		Button("Back", null, "BackToMainMenu", 60, 440);
		select.CameraPositions = new Transform[BusNames.Length];
		for (int i = 0; i < BusNames.Length; i++)
		{
			Obj(BusNames[i]).transform.position = new Vector3(5000 + 20 * i, 0, 0);
			select.CameraPositions[i] = Obj(BusNames[i] + "View").transform;
			select.CameraPositions[i].position = new Vector3(5000 + 20 * i, 2, -10);
		}
		GameObject camera = Obj("MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = select.CameraPositions[0].position;
	}

	static void LevelSelection()
	{
		SelectLevel select = Menu<SelectLevel>("LevelSelection");
		TapCamera("MainCamera", "MainCamera");
		select.levels = Obj("levels");
		select.LevelImages = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject level = Obj("Level" + (i + 1), select.levels);
			level.transform.position = new Vector3(100 + 150 * (i % 5), 350 - 100 * (i / 5), 0);
			level.transform.localScale = new Vector3(100, 50, 1);
			Obj("Lock" + (i + 1), level);
			select.LevelImages[i] = new Sprite { name = "level" + (i + 1) };
		}
		select.LevelCurrentImage = Obj("Preview");
		select.LevelCurrentImage.AddComponent<SpriteRenderer>();
		select.LoadingView = Obj("Loading", null, "Untagged", false);
		Button("Drive", null, "DriveButton", 700, 60);
		Button("Back", null, "BackToMainMenu", 60, 440);
	}

	static void ControlSelection()
	{
		ControlSelectionScript control = Menu<ControlSelectionScript>("ControlSelection");
		TapCamera("MainCamera", "MainCamera");
		Button("Tilt", null, "AccelButton", 250, 240);
		Button("Wheel", null, "SteeringButton", 550, 240);
		Button("Back", null, "BackToMainMenu", 60, 440);
		control.Loading = Obj("Loading", null, "Untagged", false);
	}

	static void GameOver()
	{
		GameOverScript over = Menu<GameOverScript>("GameOver");
		over.HUDCamera = TapCamera("HUDCamera");
		over.GameOverLayer = Obj("FailLayer", null, "Untagged", false);
		over.LevelCompleteLayer = Obj("CompleteLayer", null, "Untagged", false);
		foreach (GameObject layer in new[] { over.GameOverLayer, over.LevelCompleteLayer })
		{
			string prefix = layer.name.Replace("Layer", "");
			Button(prefix + "Home", layer, "homebutton", 250, 150);
			Button(prefix + "Retry", layer, "retrybutton", 400, 150);
			Button(prefix + "Next", layer, "nextbutton", 550, 150);
		}
		over.RateUsLayer = Obj("RateUsLayer", null, "Untagged", false);
		Button("ILikeIt", over.RateUsLayer, "ilikeit", 300, 240);
		Button("NotNow", over.RateUsLayer, "notnow", 500, 240);
	}

	static void GamePlay()
	{
		// Created first, so that it starts before the scripts that read the weather it sets.
		GameControllerScript controller = Obj("GameController").AddComponent<GameControllerScript>();
		Camera hud = TapCamera("HUDCamera");

		GameObject soundManager = Obj("SoundManager");
		soundManager.AddComponent<AudioSource>().clip = Clip("rain");
		SoundManager sounds = soundManager.AddComponent<SoundManager>();
		sounds.HornSound = Clip("horn");
		sounds.breakClip = Clip("brake");
		sounds.busStartClip = Clip("ignition");
		sounds.busSoundClip = Clip("engine");
		sounds.crashClip = Clip("crash");
		sounds.Thunder = Clip("thunder");
		GameObject flash = Obj("LightningFlash", null, "Untagged", false);
		flash.AddComponent<Light>();
		Obj("Lightning").AddComponent<LightningScript>().EffectLight = flash;

		GameObject hudLayer = Obj("HUDLayer");
		Button("Pause", hudLayer, "PauseButton", 760, 440);
		Button("CameraSwitch", hudLayer, "CameraSwitchButton", 660, 440);
		Button("Horn", hudLayer, "HornButton", 560, 440);
		GameObject rainButton = Button("Rain", hudLayer, "ChangeRain", 460, 440);
		rainButton.AddComponent<SpriteRenderer>();
		GameObject gearButton = Button("Gear", hudLayer, "GearButton", 700, 100);
		gearButton.AddComponent<SpriteRenderer>();
		GameObject pauseLayer = Obj("PauseLayer", null, "Untagged", false);
		Button("Resume", pauseLayer, "resumebutton", 400, 300);
		Button("Home", pauseLayer, "homebutton", 400, 220);
		Button("Retry", pauseLayer, "retrybutton", 400, 140);
		GameObject steering = Obj("Steering");
		GameObject crashText = Obj("CrashText");
		crashText.transform.position = new Vector3(300, 300, 0);
		GameObject timeBar = Obj("TimeBar");

		GameObject[] buses = new GameObject[BusNames.Length];
		Camera[][] busCameras = new Camera[BusNames.Length][];
		GameObject completionCamera = HitCamera<TrafficHitCameraScript>("CompletionCamera");
		GameObject closeUpCamera = HitCamera<CameraHITCloseUpLook>("CloseUpCamera");
		GameObject trafficCamera = HitCamera<TrafficHitCameraScript>("TrafficCamera");
		for (int b = 0; b < buses.Length; b++)
		{
			GameObject bus = buses[b] = Box(Obj(BusNames[b], null, "car", false), new Vector3(5000, 1, 0), new Vector3(2, 2, 6));
			bus.AddComponent<Rigidbody>();
			AudioSource engine = bus.AddComponent<AudioSource>();
			engine.clip = Clip("engine");
			engine.playOnAwake = true;
			bus.AddComponent<VehicleControl>();
			BusCollisionTargetScript stops = bus.AddComponent<BusCollisionTargetScript>();
			stops.LevelCompletionCamera = completionCamera;
			stops.HUDLayer = hudLayer;
			stops.Steering = steering;
			BusCollisionWithPadestrians crash = bus.AddComponent<BusCollisionWithPadestrians>();
			crash.CivilianCamera = closeUpCamera;
			crash.TrafficHitCamera = trafficCamera;
			crash.CrashText = crashText;
			crash.HUDLayer = hudLayer;
			crash.Steering = steering;
			GameObject back = Obj(BusNames[b] + "BackCamera", bus);
			back.AddComponent<Camera>();
			back.AddComponent<BackViewCameraScript>();
			busCameras[b] = new Camera[3];
			for (int c = 0; c < 3; c++)
				busCameras[b][c] = Obj(BusNames[b] + "Camera" + c, bus, "Untagged", false).AddComponent<Camera>();
		}
		GameObject followCamera = Obj("FollowCamera");
		followCamera.AddComponent<Camera>();
		followCamera.AddComponent<VehicleCamera>();

		// Each level's markers (stop k at z = 100 k, the end last, the first showing) and its
		// passenger groups, two walkers each, with the spots they walk to kept outside the group.
		controller.LevelDestinations = new GameObject[10];
		controller.LevelMissions = new GameObject[10];
		for (int level = 1; level <= 10; level++)
		{
			float x = 5000 + 200 * level;
			GameObject destinations = controller.LevelDestinations[level - 1] = Obj("Level" + level + "Destinations", null, "Untagged", false);
			GameObject[] markers = new GameObject[Stops[level - 1] + 1];
			for (int k = 0; k < markers.Length; k++)
			{
				bool end = k == markers.Length - 1;
				markers[k] = Box(Obj("L" + level + (end ? "End" : "Stop" + (k + 1)), destinations, end ? "endPosition" : "Point" + (k + 1), k == 0), new Vector3(x, 0, 100 * (k + 1)), new Vector3(6, 0.2f, 10));
				markers[k].AddComponent<ParkingPlace>();
			}
			GameObject missions = controller.LevelMissions[level - 1] = Obj("Level" + level + "Missions", null, "Untagged", false);
			GameObject spots = Obj("L" + level + "Spots");
			GameObject[] groups = new GameObject[Groups[level - 1]];
			for (int g = 0; g < groups.Length; g++)
			{
				groups[g] = Obj("L" + level + "Group" + g, missions);
				for (int w = 0; w < 2; w++)
				{
					string name = "L" + level + "G" + g + "Walker" + w;
					GameObject walker = Obj(name, groups[g]);
					walker.transform.position = new Vector3(x + 10, 0, 100 * (g + 1) + 2 * w);
					walker.AddComponent<Animation>();
					MovementScriptStop walk = walker.AddComponent<MovementScriptStop>();
					walk.enabled = false;
					walk.MovementPosition = Obj(name + "Spot", spots);
					walk.MovementPosition.transform.position = new Vector3(x + 4, 0, 100 * (g + 1) + 2 * w);
				}
			}
			foreach (GameObject bus in buses)
			{
				BusCollisionTargetScript stops = bus.GetComponent<BusCollisionTargetScript>();
				typeof(BusCollisionTargetScript).GetField("Level" + level + "Destinations").SetValue(stops, markers);
				typeof(BusCollisionTargetScript).GetField("Mission" + level + "ObjectiveCharacters").SetValue(stops, groups);
			}
		}

		// Traffic car 0 waits 40 units behind the bus's start, heading for it; the others drive
		// their own lanes.
		controller.TrafficCars = new GameObject[11];
		for (int i = 0; i <= 10; i++)
		{
			Vector3 start = i == 0 ? new Vector3(5000, 1, -40) : new Vector3(4000 + 20 * i, 1, 0);
			GameObject car = controller.TrafficCars[i] = Box(Obj("TrafficCar" + i, null, "TrafficCars", i == 0), start, new Vector3(2, 2, 4));
			car.AddComponent<hoMove>();
			GameObject eye = Obj("TrafficCar" + i + "Eye", car);
			eye.transform.localPosition = new Vector3(0, 0, 2.5f);
			eye.AddComponent<RayCastPosition>();
		}
		for (int i = 0; i < 3; i++)
		{
			GameObject walker = Box(Obj("Pedestrian" + i, null, "civiliansMoving"), new Vector3(4500 + 10 * i, 1, 0), new Vector3(1, 2, 1));
			walker.AddComponent<hoMove>().speed = 2;
			walker.AddComponent<Animation>();
		}

		GameObject innerLook = Obj("InnerLook", null, "Untagged", false);
		GameObject sun = Obj("Sun");
		sun.AddComponent<Light>();
		GameObject rain = Obj("RainPackage", null, "Untagged", false);
		GameObject controls = Obj("HUDControls");
		ButtonControls buttons = controls.AddComponent<ButtonControls>();
		buttons.hudCamera = hud;
		buttons.PauseLayer = pauseLayer;
		buttons.HUDLayer = hudLayer;
		buttons.InnerLook = innerLook;
		buttons.Buses = buses;
		buttons.WhiteBusCams = busCameras[0];
		buttons.GreyBusCams = busCameras[1];
		buttons.YellowBusCams = busCameras[2];
		buttons.RedBusCams = busCameras[3];
		buttons.BlueBusCams = busCameras[4];
		buttons.GearButton = gearButton;
		buttons.GearSprites = new[] { new Sprite { name = "drive" }, new Sprite { name = "neutral" }, new Sprite { name = "reverse" } };
		buttons.RainPackage = rain;
		buttons.Lighteffect = sun;
		buttons.RainButton = rainButton;
		buttons.RainSprite = new Sprite { name = "rain" };
		buttons.SunSprite = new Sprite { name = "sun" };
		buttons.SunnySkyBox = new Material { name = "sunny" };
		buttons.OverCastSkyBox = new Material { name = "overcast" };
		PauseLayerScript pause = controls.AddComponent<PauseLayerScript>();
		pause.hudCamera = hud;
		pause.PauseLayer = pauseLayer;
		pause.HUDLayer = hudLayer;
		Rotation wheel = steering.AddComponent<Rotation>();
		wheel.hcamera = hud;
		wheel.Buses = buses;
		wheel.touchRectTexture = new Texture2D(400, 400) { name = "touch area" };
		wheel.texture_steering = new Texture2D(128, 128) { name = "steering wheel" };

		controller.Buses = buses;
		controller.FollowCamera = followCamera;
		controller.HUDLayer = hudLayer;
		controller.TimeBar = timeBar;
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Box(GameObject o, Vector3 position, Vector3 size)
	{
		o.transform.position = position;
		o.transform.localScale = size;
		o.AddComponent<BoxCollider>();
		return o;
	}

	static GameObject Button(string name, GameObject layer, string tag, float x, float y)
	{
		return Box(Obj(name, layer, tag), new Vector3(x, y, 0), new Vector3(100, 50, 1));
	}

	// A menu screen's script, on an object with the AudioSource it clicks on.
	static T Menu<T>(string name) where T : MonoBehaviour, new()
	{
		T script = Obj(name).AddComponent<T>();
		script.gameObject.AddComponent<AudioSource>();
		typeof(T).GetField("clickSound").SetValue(script, Clip("click"));
		return script;
	}

	static Camera TapCamera(string name, string tag = "Untagged")
	{
		GameObject camera = Obj(name, null, tag);
		camera.transform.position = new Vector3(400, 240, -100);
		return camera.AddComponent<Camera>();
	}

	static GameObject HitCamera<T>(string name) where T : Component, new()
	{
		GameObject camera = Obj(name, null, "Untagged", false);
		camera.AddComponent<Camera>();
		camera.AddComponent<T>();
		return camera;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
