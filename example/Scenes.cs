// The engine's part, as the Unity editor would have saved it: the menu scene (level 0), the race
// scene (level 1, "proba") and the track prefabs in Resources, with the objects and inspector values
// that the game's scripts look up. Art is blank placeholders that carry only a name and a size.
using UnityEngine;

/// <summary>
/// Each public method builds objects in whatever scene is being loaded. BuildMenu and BuildRace
/// each create one whole scene, and AddMaps creates the 24 track prefabs and registers them by name
/// in Engine.Resources.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The truck order is shared by TruckChooser.cars in the menu and CarInput.Trucks in the race,
	/// so an index means the same truck in both scenes. Level.GetPrice reads an eight-entry price
	/// table by that same index.
	/// </summary>
	public static readonly string[] Trucks = { "Pejo", "Forcus", "Bimer", "Csara", "Mancer", "Mertz", "Suprezza", "Quadi" };

	/// <summary>
	/// The name is set so that printed output can identify the texture. Session.OnScreen, for one,
	/// prints a HUD texture's name.
	/// </summary>
	static Texture2D Art(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };

	/// <summary>
	/// The cups are bronze first and gold last. Each call makes new textures, so the menu and the
	/// race panels hold separate ones.
	/// </summary>
	static Texture2D[] Cups() => new[] { Art("bronze cup"), Art("silver cup"), Art("gold cup") };

	static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		var child = new GameObject(name);
		child.transform.position = position;
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>
	/// A screen added through this stays off until another script enables it. GetPremium.Back, for
	/// one, turns itself off and turns MapChooser on. The same instance is returned so its fields
	/// can be set straight after.
	/// </summary>
	static T Disabled<T>(T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>
	/// Every menu screen goes on the one "Scripts" object because the screens switch between each
	/// other with GetComponent on their own object. MainMenu is the only screen left enabled.
	/// </summary>
	public static void BuildMenu()
	{
		var skin = new GUISkin { name = "menu skin" };
		// The menu screens all share this skin and these four textures, so each one draws the same
		// bottom bar and fades.
		Texture2D background = Art("bottom bar"), fadeL = Art("fade left"), fadeT = Art("fade top"), fadeR = Art("fade right");
		var scripts = new GameObject("Scripts");

		var mainMenu = scripts.AddComponent<MainMenu>();
		mainMenu.mySkin = skin;
		mainMenu.backgroundTexture = background;
		(mainMenu.fadeL, mainMenu.fadeT, mainMenu.fadeR) = (fadeL, fadeT, fadeR);
		mainMenu.logo = Art("logo", 320, 180);

		var mapChooser = Disabled(scripts.AddComponent<MapChooser>());
		mapChooser.mySkin = skin;
		mapChooser.backgroundTexture = background;
		(mapChooser.fadeL, mapChooser.fadeT, mapChooser.fadeR) = (fadeL, fadeT, fadeR);
		mapChooser.map = Art("world map", 2560, 1280);
		mapChooser.selectTracks = Art("select tracks", 800, 256);
		mapChooser.timeCups = Cups();
		mapChooser.swipe = Art("swipe");
		mapChooser.locked = Art("locked");
		// There is one picture per prefab from AddMaps. Index i holds track i + 1, so tracks[0] is
		// named "track 1".
		mapChooser.tracks = new Texture2D[24];
		for (int i = 0; i < 24; i++)
			mapChooser.tracks[i] = Art("track " + (i + 1), 180, 180);

		var options = Disabled(scripts.AddComponent<Options>());
		options.mySkin = skin;
		options.backgroundTexture = background;
		(options.fadeL, options.fadeT, options.fadeR) = (fadeL, fadeT, fadeR);

		var truckChooser = Disabled(scripts.AddComponent<TruckChooser>());
		truckChooser.mySkin = skin;
		truckChooser.backgroundTexture = background;
		(truckChooser.fadeL, truckChooser.fadeT, truckChooser.fadeR) = (fadeL, fadeT, fadeR);
		truckChooser.carstats = Art("car stats", 256, 128);
		truckChooser.upgrade = new[] { Art("upgrade 1"), Art("upgrade 2"), Art("upgrade 3") };
		truckChooser.upgradeActive = Art("upgrade active");
		truckChooser.upgradeLock = Art("upgrade lock");
		truckChooser.cars = new GameObject[Trucks.Length];
		for (int i = 0; i < Trucks.Length; i++)
		{
			truckChooser.cars[i] = new GameObject(Trucks[i]);
			Engine.MakeAsset(truckChooser.cars[i]);
		}

		var getPremium = Disabled(scripts.AddComponent<GetPremium>());
		getPremium.mySkin = skin;
		getPremium.backgroundTexture = background;
		(getPremium.fadeL, getPremium.fadeT, getPremium.fadeR) = (fadeL, fadeT, fadeR);

		// Once enabled, Loading's OnGUI loads the "proba" scene.
		Disabled(scripts.AddComponent<Loading>()).loadingTexture = Art("loading", 800, 480);

		var topTimes = Disabled(scripts.AddComponent<TopTimes>());
		topTimes.mySkin = skin;
		topTimes.backgroundTexture = Art("top times", 800, 480);

		Disabled(scripts.AddComponent<Tester>());

		var car = new GameObject("Car");
		var garageCamera = new GameObject("Garage Camera");
		garageCamera.AddComponent<Camera>();
		garageCamera.transform.position = new Vector3(0, 2, -6);
		// The showroom camera is aimed at the empty "Car" object.
		garageCamera.AddComponent<RotateShowroom>().target = car.transform;
		new GameObject("MainMenu Camera").AddComponent<Camera>();
		new GameObject("Sun").AddComponent<Light>();
		new GameObject("ButtonSound").AddComponent<AudioSource>();
	}

	// A HUD button: a GUITexture at the viewport's centre, placed by its pixel inset.
	static GUITexture Hud(string name, float width, float height)
	{
		var hud = new GameObject(name);
		hud.transform.position = new Vector3(0.5f, 0.5f, 0);
		var texture = hud.AddComponent<GUITexture>();
		// The texture is named after the object in lower case, so "Pause" gets the texture
		// "pause".
		texture.texture = Art(name.ToLowerInvariant());
		// The transform sits at viewport (0.5, 0.5) and the inset's x and y are 0, so
		// GetScreenRect starts at the screen centre. On an 800 by 480 screen, Pause covers x 400
		// to 500 and y 240 to 340.
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static CarControl Truck(string name)
	{
		var truck = new GameObject(name);
		var control = truck.AddComponent<CarControl>();
		// CarControl.FixedUpdate drives this Rigidbody through its rigidbody property, and
		// SoundController.Start plays the AudioSource added below. Both therefore sit on the truck
		// object itself.
		truck.AddComponent<Rigidbody>().centerOfMass = new Vector3(0, 0.5f, 0);
		truck.AddComponent<Collider>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<SoundController>();
		truck.AddComponent<CarSettings>();
		var cameras = truck.AddComponent<CarCameras>();
		cameras.CameraLookAtPoint = Child(truck, "LookAtPoint", new Vector3(0, 1, 0)).transform;
		var driver = Child(truck, "DriverFront", new Vector3(-0.4f, 1.6f, 0.3f));
		driver.AddComponent<CamFreeView>();
		// CameraControl.Update hands this transform to CamFixTo as the driver view's position.
		cameras.DriverFront = driver.transform;
		cameras.FixedCameras = new[] { Child(truck, "Bumper Camera", new Vector3(0, 0.8f, 2.2f)).AddComponent<Camera>() };
		Engine.MakeAsset(truck);
		return control;
	}

	/// <summary>
	/// FinishLine finds the "Main" object by name and takes its Timer, CarInput and WinFail.
	/// Session's trigger command also finds "Main" by name. All of these must stay on that object
	/// under that name.
	/// </summary>
	public static void BuildRace()
	{
		var skin = new GUISkin { name = "race skin" };
		var sun = new GameObject("Directional Light").AddComponent<Light>();

		var view = new GameObject("Main Camera");
		view.AddComponent<Camera>();
		// CameraControl.Start gathers the four view scripts added below with GetComponent. All
		// four must be on this camera, or its view array holds nulls.
		var cameraControl = view.AddComponent<CameraControl>();
		view.AddComponent<CamSmoothFollow>();
		view.AddComponent<CamFixTo>();
		view.AddComponent<CamSmoothLookAt>();
		view.AddComponent<CamSmoothLookAtFromPos>();

		new GameObject("SpawnPoint");
		foreach (var name in new[] { "SmokeLeft", "SmokeRight" })
		{
			var smoke = new GameObject(name);
			smoke.AddComponent<ParticleSystem>().startColor = new Color(0.9f, 0.9f, 0.9f);
			smoke.AddComponent<Renderer>();
		}
		foreach (var name in new[] { "BrakeLeft", "BrakeRight" })
			new GameObject(name).AddComponent<Light>().intensity = 0;
		for (int i = 1; i <= 4; i++)
		{
			var light = new GameObject("semafor" + i).AddComponent<Light>();
			light.color = Color.red;
			light.intensity = 5;
		}
		new GameObject("HurryUp").AddComponent<AudioSource>();

		var main = new GameObject("Main");
		var carInput = main.AddComponent<CarInput>();
		var timer = main.AddComponent<Timer>();
		var pause = Disabled(main.AddComponent<PauseMenu>());
		pause.mySkin = skin;
		pause.background = Art("pause panel", 327, 327);
		// WinFail stays off until FinishLine enables it when the truck crosses the finish while
		// the race runs.
		var winFail = Disabled(main.AddComponent<WinFail>());
		winFail.mySkin = skin;
		winFail.background = Art("result panel", 327, 327);
		winFail.timeCups = Cups();
		var speedometer = main.AddComponent<Speedometer>();
		speedometer.texture = Art("speedometer", 32, 256);
		var needle = main.AddComponent<SpeedometerNeedle>();
		needle.texture = Art("needle", 32, 256);

		carInput.Cars = new CarControl[1];
		// Slot i holds the truck named Trucks[i], built in that order.
		carInput.Trucks = new CarControl[Trucks.Length];
		for (int i = 0; i < Trucks.Length; i++)
			carInput.Trucks[i] = Truck(Trucks[i]);
		carInput.MainCamera = cameraControl;
		carInput.MainLight = sun;
		carInput.guiSkin = skin;
		carInput.accelerate = Hud("Accelerate", 256, 0);
		carInput.brake = Hud("Brake", 256, 0);
		carInput.pauseButton = Hud("Pause", 100, 100);
		carInput.cameraButton = Hud("Camera", 100, 100);
		carInput.replace = Hud("Replace", 100, 100);
		carInput.cupImage = Hud("Cup", 128, 128);
		carInput.gold = Art("gold cup");
		carInput.silver = Art("silver cup");
		carInput.bronze = Art("bronze cup");
		// The cup starts on the very texture held in carInput.gold.
		carInput.cupImage.texture = carInput.gold;
		var timerText = new GameObject("Timer Text");
		timerText.transform.position = new Vector3(0.5f, 0.5f, 0);
		// Timer and CarInput hold the same GUIText, so both write to one text.
		timer.gTexture = carInput.timerText = timerText.AddComponent<GUIText>();
		carInput.speedometer = speedometer;
		carInput.speedometerNeedle = needle;
		carInput.dustMat = new Material("dust");
		carInput.skyUsaDay = new Material("sky USA");
		carInput.skyRomaniaDay = new Material("sky Romania");
		carInput.skySwedenDay = new Material("sky Sweden");
		carInput.skyJapanDay = new Material("sky Japan");
		carInput.skyAustraliaDay = new Material("sky Australia");
		carInput.skyArgentinaDay = new Material("sky Argentina");
		carInput.rain = new GameObject("Rain");
		carInput.rainAudio = carInput.rain.AddComponent<AudioSource>();
		carInput.snow = new GameObject("Snow");
		carInput.windAudio = carInput.snow.AddComponent<AudioSource>();
	}

	// Resources "Map1" to "Map24": the track prefab, of which only the finish is rebuilt here.
	public static void AddMaps()
	{
		// The numbers 1 to 24 cover Level.map's range, and "Map" + Level.map names one of these
		// prefabs.
		for (int i = 1; i <= 24; i++)
		{
			var map = new GameObject("Map" + i);
			// The finish sits 400 units along z as a trigger. Entering it calls
			// FinishLine.OnTriggerEnter, which ends a running race as a win.
			var finish = Child(map, "Finish", new Vector3(0, 0, 400));
			finish.AddComponent<Collider>().isTrigger = true;
			finish.AddComponent<FinishLine>();
			Engine.MakeAsset(map);
			// Resources.Load("Map5") returns this prefab, and any name outside Map1 to Map24
			// returns null.
			Engine.Resources["Map" + i] = map;
		}
	}
}
