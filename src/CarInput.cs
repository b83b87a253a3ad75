using System;
using UnityEngine;

[Serializable]
public class CarInput : UnityEngine.MonoBehaviour
{
	public CarControl[] Cars;
	public CarControl[] Trucks;
	         private int startupCar = 7;

	// Cameras.
	public CameraControl MainCamera; // Camera that is controlled by this script.

	// Lighting.
	public Light MainLight;

	// Payload.
	public Rigidbody Payload;

	// Gameplay.
	public float slowTime = .25f;

	// GUI
	public bool showHelp;

	public bool guiEnabled = true;
	public GameObject trailer;

	public GUIStyle BigTextStyle;
	public GUIStyle TextStyle;
	public GUIStyle BoxStyle;
	public GUISkin guiSkin;

	public GUITexture accelerate;
	public GUITexture brake;
	public GUITexture pauseButton;
	public GUITexture cameraButton;
	public GUIText timerText;
	public GUITexture cupImage;
	public Texture2D gold;
	public Texture2D silver;
	public Texture2D bronze;

	public GUITexture replace;

	// New design.
	float accValue = 0;
	
	float brakeValue = 0;

	// The fingers that pressed the gas and the brake; only their release lets go of them.
	int accFinger, brakeFinger;
	
	float turnValue = 0;

	private int m_currentCar = 0; 

	private CarControl         m_Car;

	private CarTelemetry       m_CarTelemetry;

	private CarSettings 	   m_CarSettings;

	private CarCameras		   m_CarCameras;

	private CarControl         m_SecondaryCar;     // Previously active car.

	private bool			   m_bBrakeRelease = false; // False if we do not wish to release from the brake.

	private bool			   m_bAccelRelease = false; // False if we do not wish to release from the gas.

	private float 			   GEARSPEEDMIN = 0.2F; // Minimum speed the car has to be at while decelerating to release from brake.

	public Speedometer 		   speedometer;

	public SpeedometerNeedle   speedometerNeedle;

	private int 			   currentCup = 2;

	private float			   defaultAlpha = 0.2F;

	private float			   sensitivity;

	private int				   averageMaxSpeed = 40;
	public bool 				canPressBack = true;



	private GameObject 		tireSmokeL, tireSmokeR;

	public Material			dustMat;

	private GameObject		brakeL, brakeR;

	public Material			skyUsaDay;

	public Material			skyRomaniaDay;

	public Material 		skySwedenDay;

	public Material 		skyJapanDay;

	public Material			skyAustraliaDay;

	public Material			skyArgentinaDay;

	public GameObject		rain;

	public GameObject		snow;

	public AudioSource		rainAudio;

	public AudioSource		windAudio;

	//for upgrades
	private int currentUpdateLevelCar;

	public virtual CarControl getSelectedCar()
	{
		return Cars[m_currentCar]; 
	}

	public virtual void DisableGui(bool b)
	{
		accelerate.active = b;
		brake.active = b;
		cameraButton.active = b;
		pauseButton.active = b;
		replace.active = b;
		timerText.active = b;
		cupImage.active = b;
		Speedometer.visible = b;
		SpeedometerNeedle.visible = b;
	}

	public virtual void StopSound (bool b)
	{
		((SoundController)Cars[m_currentCar].gameObject.GetComponent(typeof(SoundController))).StopSounds(b);
	}


	public virtual void Start()
	{
		sensitivity = Level.GetOptions();
		Instantiate(Resources.Load("Map" + Level.map));
		
		m_currentCar = 0;
		
		//now we instatiate the truck that the player will use, acording to the one he remeberd from last time
		
		Vector3 startPos = GameObject.Find("SpawnPoint").transform.position;
		Quaternion startRot = GameObject.Find("SpawnPoint").transform.rotation;
		
		// The truck is built from the index saved by Level.GetCar() and stored into slot 0,
		// replacing whatever the inspector put there. Trucks must hold that index.
		Cars[m_currentCar] = (CarControl)Instantiate(Trucks[Level.GetCar()], startPos, startRot);
		

		// m_currentCar was just set to 0, so this clamp only matters if Cars is empty. In that
		// case it would go to -1.
		if(m_currentCar >= Cars.Length) //eliminates out of bound bug after [route_yellow_5 passed...
			m_currentCar = Cars.Length - 1;
		

		currentUpdateLevelCar = Level.GetCarLevel (Level.GetCar());

		Cars[m_currentCar].SetCurrentUpdateLevel(currentUpdateLevelCar);
		
		// Every car starts disabled: motor 0, brake 1, fixed cams off. Only the car passed to
		// SelectCar at the end of Start gains control again.
		for(var c = 0; c < Cars.Length; c++)
			DisableCar(Cars[c]);


		// Button rects are offsets from the screen centre. Accelerate fills from the centre to the
		// right, and brake fills from the left edge. Both run from the bottom to 118 px below the
		// top, leaving that strip for pause, camera and replace.
		Rect inset = accelerate.pixelInset;
		inset.x = Screen.width/2 - 256;
		accelerate.pixelInset = inset;
		inset = accelerate.pixelInset;
		inset.y = -Screen.height/2;
		accelerate.pixelInset = inset;
		inset = accelerate.pixelInset;
		inset.height = Screen.height - 118;
		accelerate.pixelInset = inset;
		
		inset = brake.pixelInset;
		inset.x = -Screen.width/2;
		brake.pixelInset = inset;

		inset = brake.pixelInset;
		inset.y = -Screen.height/2;
		brake.pixelInset = inset;
		inset = brake.pixelInset;
		inset.height = Screen.height - 118;
		brake.pixelInset = inset;
		
		inset = pauseButton.pixelInset;
		inset.x = -Screen.width/2 + 10;
		pauseButton.pixelInset = inset;
		
		inset = pauseButton.pixelInset;
		inset.y = Screen.height/2 - 110;
		pauseButton.pixelInset = inset;
		
		inset = cameraButton.pixelInset;
		inset.x = Screen.width/2 - 110;
		cameraButton.pixelInset = inset;
		
		inset = cameraButton.pixelInset;
		inset.y = Screen.height/2 - 110;
		cameraButton.pixelInset = inset;
		
		inset = replace.pixelInset;
		inset.x = Screen.width/2 - 110;
		replace.pixelInset = inset;
		
		inset = replace.pixelInset;
		inset.y = Screen.height/2 - 210;
		replace.pixelInset = inset;
		
		Vector2 offset = timerText.pixelOffset;
		offset.x = -Screen.width/2 + 80;
		timerText.pixelOffset = offset;
		
		offset = timerText.pixelOffset;
		offset.y = Screen.height/2 - 140;
		timerText.pixelOffset = offset;
		
		inset = cupImage.pixelInset;
		inset.x = -Screen.width/2 - 10;
		cupImage.pixelInset = inset;
		
		inset = cupImage.pixelInset;
		inset.y = Screen.height/2 - 165;
		cupImage.pixelInset = inset;

		Speedometer.visible = true;
		SpeedometerNeedle.visible = true;

		//change skybox according to level
		if(Level.map <= 4)
			RenderSettings.skybox = skyUsaDay;
		else if (Level.map > 4 && Level.map <= 8)
			RenderSettings.skybox = skyRomaniaDay;
		else if (Level.map > 8 && Level.map <= 12)
			RenderSettings.skybox = skySwedenDay;
		else if (Level.map > 12 && Level.map <= 16)
			RenderSettings.skybox = skyJapanDay;
		else if (Level.map > 16 && Level.map <= 20)
			RenderSettings.skybox = skyAustraliaDay;
		else if (Level.map > 20 && Level.map <= 24)
			RenderSettings.skybox = skyArgentinaDay;
		//end of change
		
		Color buttonColor = pauseButton.color;
		buttonColor.a = defaultAlpha;
		pauseButton.color = buttonColor;
		buttonColor = cameraButton.color;
		buttonColor.a = defaultAlpha;
		cameraButton.color = buttonColor;
		buttonColor = replace.color;
		buttonColor.a = defaultAlpha;
		replace.color = buttonColor;

		tireSmokeL = GameObject.Find("SmokeLeft");
		tireSmokeR = GameObject.Find("SmokeRight");

		tireSmokeL.particleSystem.enableEmission = false;
		tireSmokeR.particleSystem.enableEmission = false;
		
		tireSmokeL.particleSystem.renderer.material = dustMat;
		tireSmokeR.particleSystem.renderer.material = dustMat;

		// Smoke colours are set through Color, whose channels are floats from 0 to 1, so the 0..255
		// byte values are given as fractions of 255. Maps 1-4 and above 16 keep the prefab's colour.
		if(Level.map <= 4)
		{

		}
		else if (Level.map > 4 && Level.map <= 8)
		{
			Color smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.r = 143 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.g = 135 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.b = 116 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;

			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.r = 143 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.g = 135 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.b = 116 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
		
		}
		else if (Level.map > 8 && Level.map <= 12)
		{		
			Color smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.r = 251 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.g = 246 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.b = 232 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.r = 251 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.g = 246 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.b = 232 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
		
		}
		else if (Level.map > 12 && Level.map <= 16)
		{
			Color smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.r = 126 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.g = 126 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeL.particleSystem.startColor;
			smokeColor.b = 126 / 255f;
			tireSmokeL.particleSystem.startColor = smokeColor;
			
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.r = 126 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.g = 126 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			smokeColor = tireSmokeR.particleSystem.startColor;
			smokeColor.b = 126 / 255f;
			tireSmokeR.particleSystem.startColor = smokeColor;
			
		}	

		brakeL = GameObject.Find("BrakeLeft");
		brakeR = GameObject.Find("BrakeRight");

		//set rain lighting according to map
		if(Level.map == 2 || Level.map == 6 || Level.map == 13 || Level.map == 18 || Level.map == 22)
		{
			rain.SetActiveRecursively(true);
			MainLight.intensity = 0.25F;
			rainAudio.Play();
		}
		else
			rain.SetActiveRecursively(false);

		if(Level.map == 9 || Level.map == 11)
		{
			snow.SetActive(true);
			windAudio.Play();
		}
		else
			snow.SetActive(false);

		SelectCar(Cars[m_currentCar]);
	}
	
	public virtual void FixedUpdate()
	{
		// This reads Cars[0], not the driven car m_Car. Speed is forward velocity times 8, rounded
		// and made positive. For example, 10 units/s forward gives 80.
		var carSpeed = Mathf.Abs(Mathf.RoundToInt(Vector3.Dot(Cars[0].transform.rigidbody.velocity, Cars[0].transform.forward) * 8));

		//start cup timer
		var time2 = (int)((Timer)GetComponent(typeof(Timer))).guiTime2;

		// The medal steps down once per threshold: gold (2), then silver (1), then bronze (0),
		// then none (-1). A faster time never moves it back up. When the bronze limit is passed,
		// the cup image is pushed a full screen width to the left, off screen.
		if(time2 > 0)
		{
			if(currentCup == 2)
			{
				if(time2 > TrackTimes.GetTime(Level.map, 2))
				{
					currentCup = 1;
					cupImage.texture = silver;
				}
			}
			else if(currentCup == 1)
			{
				if(time2 > TrackTimes.GetTime(Level.map, 1))
				{
					currentCup = 0;
					cupImage.texture = bronze;
				}
			}
			else if(currentCup == 0)
			{
				if(time2 > TrackTimes.GetTime(Level.map, 0))
				{
					currentCup = -1;
					Rect inset = cupImage.pixelInset;
					inset.x = -Screen.width;
					cupImage.pixelInset = inset;
				}
			}
		}
		//end timer
		speedometerNeedle.angle = ((carSpeed * 130)/220) - 130;

		if(rain.active == true)
		{
			// Rain and snow follow the camera each physics step, 11.6 units above it, so the
			// effect is always around the view.
			rain.transform.position = new Vector3(MainCamera.transform.position.x, MainCamera.transform.position.y + 11.6F, MainCamera.transform.position.z);
		}

		if(snow.active == true)
		{
			snow.transform.position = new Vector3(MainCamera.transform.position.x, MainCamera.transform.position.y + 11.6F, MainCamera.transform.position.z);
		}
	}

	/// <summary>
	/// Pausing sets timeScale to 0, which stops FixedUpdate and, in Update, all input handling until
	/// the pause menu restores it.
	/// </summary>
	public virtual void Back() {
		Time.timeScale = 0;
		DisableGui(false);
		var pause = GameObject.Find("Main").GetComponent(typeof(PauseMenu)) as PauseMenu;
		pause.enabled = true;
	}

	public virtual void Update()
	{
		// Touches and keys last one frame, so they are read once a frame, and not while time stops.
		if(Time.timeScale > 0)
			SendInput(m_Car);
	}

	public virtual void SwitchCar(int iDir) {
		// Disallow switching cars if there are not at least two.
		if(Cars.Length < 2)
			return;

		// Disable control of old car.
		DisableCar(Cars[m_currentCar]);
		
		// Apply car change.
		m_currentCar = (int)(m_currentCar + Mathf.Sign(iDir));

		// Car index wrap validation checks.
		if(m_currentCar < 0)
			m_currentCar = Cars.Length - 1;
		else if(m_currentCar >= Cars.Length)
			m_currentCar = 0;
		
		// Gain control of new car.
		SelectCar(Cars[m_currentCar]);


	}

	/// <summary>
	/// This leaves the car braked with no throttle and its fixed cameras hidden. It does not touch
	/// steering or gear.
	/// </summary>
	public virtual void DisableCar(CarControl Car){
		var CarCam = (CarCameras)Car.GetComponent(typeof(CarCameras));
		CarCam.showFixedCams = false;
		Car.motorInput = 0;
		Car.brakeInput = 1;
	}

	public virtual void SelectCar(CarControl Car) {

		// The previous car is kept as the secondary car, and the camera's second target points at
		// its look-at point. This must run before m_CarCameras is replaced below.
		if(m_Car) {
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
			m_SecondaryCar = m_Car;
		}

		// Store selected car.
		m_Car = Car;
		
		// Get car scripts
		m_CarSettings  = (CarSettings)m_Car.GetComponent(typeof(CarSettings));
		m_CarCameras   = (CarCameras)m_Car.GetComponent(typeof(CarCameras));
		
		MainCamera.Target = m_Car.transform;
		m_CarCameras.showFixedCams = true;
		
		if(m_CarTelemetry)
			m_CarTelemetry.Target = Car;
	}

	public virtual void SendInput(CarControl Car) {

		if (Input.GetKeyDown(KeyCode.Escape))
			Back();

		foreach (Touch touch in Input.touches)
		{
			// Touches are read per touch. A touch that ends or is cancelled clears the gas or the
			// brake only when it is the finger that pressed it, so another finger can tap meanwhile.
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
				if (accelerate.HitTest(touch.position) && ((Timer)GameObject.Find("Main").GetComponent(typeof(Timer))).start == true)
				{
					accValue = 1.0f;
					accFinger = touch.fingerId;
				}
			
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				if(touch.fingerId == accFinger)
					accValue = 0;
			
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
				if(brake.HitTest(touch.position))
				{
					brakeFinger = touch.fingerId;
					if(((Timer)GameObject.Find("Main").GetComponent(typeof(Timer))).start == true)
						brakeValue = -1.0f;
					// Brake lights show only while in forward gear. In reverse the brake button
					// acts as gas, so the lights stay off.
					if(Car.gearInput > 0)
					{
						brakeL.light.intensity = 2;
						brakeR.light.intensity = 2;
					}
				}
			
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				if(touch.fingerId == brakeFinger)
				{
					brakeValue = 0;
					brakeL.light.intensity = 0;
					brakeR.light.intensity = 0;
				}
			
			if(touch.phase == TouchPhase.Began)
				if (pauseButton.HitTest(touch.position))
				{
					(GameObject.Find("Main").GetComponent(typeof(PauseMenu)) as PauseMenu).canPressBack = true;
					Back();
				}
			
			if(touch.phase == TouchPhase.Began)
				if (cameraButton.HitTest(touch.position)) {
					Color buttonColor = cameraButton.color;
					buttonColor.a = 0.8f;
					cameraButton.color = buttonColor;
					MainCamera.Next();
				}
				
			if(touch.phase == TouchPhase.Ended)
				if (cameraButton.HitTest(touch.position))
				{
					Color buttonColor = cameraButton.color;
					buttonColor.a = defaultAlpha;
					cameraButton.color = buttonColor;
				}
			
			if(touch.phase == TouchPhase.Began)
				if (replace.HitTest(touch.position)) {
					Color buttonColor = replace.color;
					buttonColor.a = 0.8f;
					replace.color = buttonColor;
					
					// This resets the car's roll to zero, which rights a flipped truck without
					// changing its heading or position.
					Vector3 tempAngles = Cars[m_currentCar].transform.eulerAngles;
					tempAngles.z = 0;
					Cars[m_currentCar].transform.eulerAngles = tempAngles;
				}
			
			if(touch.phase == TouchPhase.Ended)
				if (replace.HitTest(touch.position))
				{
					Color buttonColor = replace.color;
					buttonColor.a = defaultAlpha;
					replace.color = buttonColor;
				}
		}

		// Process input from the gamepad and send to the car.
		// Tilt steering is device x acceleration scaled by the saved sensitivity option. It is
		// clamped to -1..1 below, so a high sensitivity saturates with less tilt.
		turnValue = Input.acceleration.x * sensitivity;
		
		var steer  = Mathf.Clamp(turnValue, -1, 1);
		var accel  = Mathf.Clamp(accValue, 0, 1);
		var decel  = -1 * Mathf.Clamp(brakeValue, -1, 0);
		var handbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0, 1);
		
		// Forward speed is signed: it is positive when moving along the car's forward axis and
		// negative when reversing. GEARSPEEDMIN is compared with its square, so the stop test is
		// |v| < about 0.447.
		var CarVelocity = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
		var CarSideVelocity = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
		var CarAngularVel = Car.rigidbody.angularVelocity.magnitude;
		var VelSqr = CarVelocity * CarVelocity;
		var TurnVelSqr = CarSideVelocity * CarSideVelocity;

		// Create tire smoke effect when moving fast enough.
		if(VelSqr > 5)
		{
			tireSmokeL.particleSystem.enableEmission = true;
			tireSmokeR.particleSystem.enableEmission = true;
		}
		else
		{
			tireSmokeL.particleSystem.enableEmission = false;
			tireSmokeR.particleSystem.enableEmission = false;
		}

		// If speed drops below GEARSPEEDMIN with no input, enable brake release state
		if(VelSqr < GEARSPEEDMIN && accel == 0 && decel == 0)
		{
			m_bBrakeRelease = true;
			Car.gearInput = 0;
		}

		// If slow down to go from forward to reverse with no input, don't do it.
		// If slow down to go from reverse to forward with no input, don't do it.
		if(Car.gearInput >= 0 && accel == 0 ||
		   Car.gearInput < 0 && decel == 0)
		{
			m_bAccelRelease = true;
		}

		// Check whether we are trying to brake or accelerate to a new direction.
		if(m_bBrakeRelease == true)
		{
			// Check whether we are nearly stopped.
			if(VelSqr < GEARSPEEDMIN)
			{
				// Check whether we are moving forwards or moving backwards.
				if(decel > 0)
				{
					Car.gearInput = -1;
				}
				
				if(accel > 0)
				{
					Car.gearInput = 1;
				}
			}
			// Check whether we are sliding sideways to a stop or while turning at positive speed on the ground
			// (high damping due to slide or at positive speed while turning on the ground)
			else if(TurnVelSqr < GEARSPEEDMIN && CarAngularVel < GEARSPEEDMIN)
			{
				// Check whether we are moving forwards and gear input is neutral and making us go forardws.
				if(CarVelocity > 0 && Car.gearInput <= 0)
				{
					if(accel > 0 || decel > 0)
						Car.gearInput = 1;
				}
				
				// Check whether we are moving backwards and gear input is neutral and making us go backwards.
				if(CarVelocity < 0 && Car.gearInput >= 0)
				{
					if(accel > 0 || decel > 0)
						Car.gearInput = -1;
				}
			}
		}

		float GasPedalInput;							// This value get passed into the CarController script.
		float BrakePedalInput;						// This one too.
		
		// Map acceleration and deceleration to gear direction.
		if(Car.gearInput < 0)
		{
			// Reversing.
			GasPedalInput 	= decel;
			BrakePedalInput = accel;
		}
		else
		{
			// Moving forwards.
			GasPedalInput 	= accel;
			BrakePedalInput = decel;
		}

		// Check whether we need to disable the release from brake state.
		if(BrakePedalInput > 0)
		{
			m_bBrakeRelease = false;
		}
		
		// Control inputs to the car.
		Car.steerInput   = steer;
		Car.motorInput   = GasPedalInput;
		Car.brakeInput   = BrakePedalInput;
		Car.handbrakeInput = handbrake;
	}

	private Rect ScrRect(float x, float y, float wd, float ht)
	{
		// Arguments are fractions of the screen. For example, (0.5, 0, 0.25, 0.1) on 800x480 gives
		// a rect at x 400, width 200, height 48.
		return new Rect(x * Screen.width, y * Screen.height, wd * Screen.width, ht * Screen.height);
	}

	/// <summary>
	/// The style's text colour is changed only for this one label and then put back, because the
	/// GUIStyle is shared.
	/// </summary>
	private void GUIBoxedText(Rect pos, string text, GUIStyle textStyle, Color textColor) {
		GUI.Box(pos, "");
		var clr = textStyle.normal.textColor;
		textStyle.normal.textColor = textColor;
		GUI.Label(pos, text, textStyle);
		textStyle.normal.textColor = clr;
	}
}
