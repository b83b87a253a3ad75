using UnityEngine;

public class TruckChooser : MonoBehaviour
{
	// GUI
	public GUISkin mySkin;
	
	// Variables
	[System.NonSerialized]
	public static int comingFrom;
	public int currentCar;
	/// <summary>
	/// The single instance spawned at the "Car" object. It is destroyed before every replacement so
	/// only one car stands in the showroom.
	/// </summary>
	public GameObject car;
	/// <summary>
	/// Indexed directly by currentCar, which the arrows keep between 0 and 7. It needs at least
	/// eight prefabs, in the same order as the names and stats below.
	/// </summary>
	public GameObject[] cars;
	/// <summary>
	/// Set both by a failed car purchase and by a failed upgrade. It stays open until close or
	/// getcoins is pressed.
	/// </summary>
	public bool popup;		// popup trigger for insufficient funds
	/// <summary>
	/// Set only by the Buy button for cars above index 3 while progress is under 50. That branch
	/// never charges money or unlocks the car.
	/// </summary>
	public bool popup2;		// popup trigger for gettin gold info
	private bool tuning;
	
	// Textures
	public Texture2D backgroundTexture;
	public Texture2D fadeL;
	public Texture2D fadeT;
	public Texture2D fadeR;
	public Texture2D carstats;			// background texture		
	public Texture2D[] upgrade;	
	public Texture2D upgradeActive;
	public Texture2D upgradeLock;
	
	// Menu is visible
	[System.NonSerialized]
	public static bool visible = true;
	
	public virtual void Start()
	{
		// reset the current car
		currentCar = Level.GetCar();
		// Level.GetCar returns -1 when no car is saved, so fall back to the first car and never
		// index cars with -1.
		if(currentCar == -1) currentCar = 0;
		
		// create the first car
		car = (GameObject)Instantiate(cars[currentCar], GameObject.Find("Car").transform.position, GameObject.Find("Car").transform.rotation);
	}
	
	public virtual void OnEnabled()
	{
		
	}
	
	public virtual void Back()
	{

		// Back to main menu
		GameObject.Find("Garage Camera").GetComponent<RotateShowroom>().ExitTuning();
		tuning = false;
		MainMenu.ChangeCamera();
		
		// destroy the currently shown car
		Destroy(car);
		
		// check for temporary car change
		if(GameObject.Find("Scripts").GetComponent<MapChooser>().noCar && Level.GetCarUnlock(currentCar) == 1)
		{
			// set the temp value to false
			GameObject.Find("Scripts").GetComponent<MapChooser>().noCar = false;
			// The browsed car becomes the saved car only when MapChooser flagged noCar and the car
			// is owned. Otherwise the saved selection stays as it was.
			Level.SetCar(currentCar);
		}
		
		// reset the current car
		currentCar = Level.GetCar();
		// Reload the saved selection so a car that was browsed but never accepted is not shown the
		// next time the garage opens.
		if(currentCar == -1) currentCar = 0;
		
		// create the first car
		car = (GameObject)Instantiate(cars[currentCar], GameObject.Find("Car").transform.position, GameObject.Find("Car").transform.rotation);
		
		// change scrips
		GetComponent<TruckChooser>().enabled = false;
		// Screens switch by toggling sibling components on this object, and disabling this one
		// stops its OnGUI.
		GetComponent<MapChooser>().enabled = true;
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	public virtual void OnGUI()
	{
		
		// set the skin
		GUI.skin = mySkin;
		
		// The edge fades are drawn first so the buttons drawn afterwards land on top of them.
		GUI.DrawTexture (new Rect (0, 0, 100, Screen.height), fadeL);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, 100), fadeT);
		GUI.DrawTexture (new Rect (Screen.width-100, 0, 100, Screen.height), fadeR);
		
		// draw the background
		for(int i = 0; i < Screen.width; i += 80)
			GUI.DrawTexture(new Rect(i,Screen.height-80,80,80),backgroundTexture);
		
		float bWidth = 80;
		float bHeight = 80;
		// Buttons sit on the bottom 80 px row, which the background loop above fills with 80 px
		// tiles.
		float height = Screen.height - bHeight;
		
		// escape button
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// change sound
			MainMenu.ButtonSound();
			
			// go back
			Back();
		}
		
		// back
		if(GUI.Button(new Rect(10,height,bWidth,bHeight),"","Back"))
		{
			// change sound
			MainMenu.ButtonSound();
			
			// go back
			Back();
		}
		
		// check if the vehicle is unlocked
		if(Level.GetCarUnlock(currentCar) == 1)
		{
			// tuning
			if(GUI.Button(new Rect(100,height,bWidth,bHeight),"","Tuning"))
			{
				// change sound
				MainMenu.ButtonSound();
				
				// activate tuning
				tuning = !tuning;
				
				// do the camera movements
				GameObject.Find("Garage Camera").GetComponent<RotateShowroom>().Tuning();
			}
			
			// car selection
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,height,bWidth,bHeight),"","Accept"))
			{
				// check for temporary car change
				GameObject.Find("Scripts").GetComponent<MapChooser>().noCar = false;
			
				// change sound
				MainMenu.ButtonSound();
				
				// do the camera movements
				GameObject.Find("Garage Camera").GetComponent<RotateShowroom>().ExitTuning();
				tuning = false;
				MainMenu.ChangeCamera();
				
				// select the car
				Level.SetCar(currentCar);
				
				// change scrips
				GetComponent<TruckChooser>().enabled = false;
				// Unlike Back, the displayed car is kept here, because SetCar above has already
				// stored it.
				GetComponent<MapChooser>().enabled = true;
			}
		}
		else if(Level.GetProgress() < 50 && currentCar > 3)
		{
			// car buying - players will get it free after 50%
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,height,bWidth,bHeight),"","Buy"))
			{
				// change sound
				MainMenu.ButtonSound();
				
				// show popup
				popup2 = true;
			}
		}
		else
		{
			// car buying
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,height,bWidth,bHeight),"","Buy"))
			{
				// change sound
				MainMenu.ButtonSound();
				
				// check for money
				if(Level.GetMoney() >= Level.GetPrice(currentCar))
				{
					// player money
					int money = Level.GetMoney() - Level.GetPrice(currentCar);
					
					// unlock the car
					Level.SetCarUnlock(currentCar,1);
					
					// deduct the money
					Level.SetMoney(money);
				}
				// no money
				else
				{
					// show popup
					popup = true;
				}
			}
		}
		
		// cases for the right arrow
		if(GUI.Button(new Rect(Screen.width-bWidth-10,height,bWidth,bHeight),"","Right") && currentCar < 7)
		{
			// change sound
			MainMenu.ButtonSound();
			
			// kill this car
			Destroy(car);
			
			// create next car
			car = (GameObject)Instantiate(cars[currentCar+=1], GameObject.Find("Car").transform.position, GameObject.Find("Car").transform.rotation);
		}
		
		// cases for the left arrow
		if(GUI.Button(new Rect(Screen.width-bWidth-140,height,bWidth,bHeight),"","Left") && currentCar > 0)
		{
			// change sound
			MainMenu.ButtonSound();
			
			// kill this car
			Destroy(car);
			
			// create previous car
			car = (GameObject)Instantiate(cars[currentCar-=1], GameObject.Find("Car").transform.position, GameObject.Find("Car").transform.rotation);
		}
		
		// car name and stats
		string text = null;
		int han = 0;
		int spd = 0;
		int acc = 0;
		
		// the car stats image
		GUI.DrawTexture(new Rect(0,Screen.height-206,256,128),carstats);
		
		// official 1
		if(currentCar == 0)
		{
			// Names and base stats are keyed by index. Any index outside 0 to 7 leaves text null
			// and all stats at 0.
			text = "Pejo";
			han = 2;
			spd = 2;
			acc = 2;
		}
		// official 2
		if(currentCar == 1)
		{
			text = "Forcus";
			han = 2;
			spd = 3;
			acc = 2;
		}
		// cars for purchase below
		if(currentCar == 2)
		{
			text = "Bimer";
			han = 3;
			spd = 3;
			acc = 2;
		}
		if(currentCar == 3)
		{
			text = "Csara";
			han = 3;
			spd = 3;
			acc = 3;
		}
		if(currentCar == 4)
		{
			text = "Mancer";
			han = 4;
			spd = 3;
			acc = 3;
		}
		if(currentCar == 5)
		{
			text = "Mertz";
			han = 4;
			spd = 4;
			acc = 4;
		}
		if(currentCar == 6)
		{
			text = "Suprezza";
			han = 5;
			spd = 5;
			acc = 4;
		}
		if(currentCar == 7)
		{
			text = "Quadi";
			han = 2;
			spd = 5;
			acc = 5;
		}
		
		// add the default car upgrade
		han += Level.GetCarLevel(currentCar);
		// The car level is added to all three stats, so Mertz (4/4/4) at level 2 shows 6/6/6.
		spd += Level.GetCarLevel(currentCar);
		acc += Level.GetCarLevel(currentCar);
		
		// player's money amount
		GUI.Label(new Rect(0,Screen.height-250,252,50),Translate.de("money",Level.GetLang()) + ": $" + Level.GetMoney(),GUI.skin.GetStyle("Label"));
		
		// show the sttats and price
		GUI.Label(new Rect(20,Screen.height-198,256,30),text,GUI.skin.customStyles[1]);
		GUI.Label(new Rect(20,Screen.height-168,50,30),Translate.de("handling",Level.GetLang()) + ": " + han,GUI.skin.customStyles[1]);
		GUI.Label(new Rect(20,Screen.height-138,50,30),Translate.de("speed",Level.GetLang()) + ": " + spd,GUI.skin.customStyles[1]);
		GUI.Label(new Rect(20,Screen.height-108,50,30),Translate.de("acceleration",Level.GetLang()) + ": " + acc,GUI.skin.customStyles[1]);
		
		// show the car price
		if(Level.GetCarUnlock(currentCar) == 1)
			GUI.Label(new Rect(Screen.width-165,Screen.height-128,165,50),Translate.de("unlocked",Level.GetLang()),GUI.skin.GetStyle("Label"));
		else
			GUI.Label(new Rect(Screen.width-165,Screen.height-128,165,50),"$" + Level.GetPrice(currentCar), GUI.skin.GetStyle("Label"));

		
		// Upgrade tiers run 1 to 3 and only the tier right after the current level can be bought.
		// Level 0 makes tier 1 buyable, and at level 3 nothing is. Tier i costs GetUpgradePrice(i)
		// and is paid only if money stays at or above zero. Browsing on to a car not owned hides them.
		if(tuning && Level.GetCarUnlock(currentCar) == 1)
		{
			// tuning label
			GUI.Label(new Rect(256,Screen.height-250,252,50),Translate.de("upgrade",Level.GetLang()),GUI.skin.GetStyle("Label"));
			
			// the car stats image
			GUI.DrawTexture(new Rect(256,Screen.height-206,256,128),carstats);
			
			// calculate the level
			int carLevel = Level.GetCarLevel(currentCar);
			
			// draw 3 upgrades
			for(int i = 1;i <= 3;i++)
			{
				// current
				if(carLevel == i)
				{
					// Each tier row sits 40 px lower, so tier 3 starts at Screen.height-118.
					GUI.DrawTexture(new Rect(266,Screen.height-198+40*(i-1),40,40),upgradeActive);
					GUI.Label(new Rect(316,Screen.height-198+40*(i-1),150,40),Translate.de("current",Level.GetLang()));
				}
				// future possible to buy
				else if(i == carLevel+1)
				{
					// more upgrades possible to buy
					// upgrade
					if(GUI.Button(new Rect(266,Screen.height-198+40*(i-1),40,40),upgrade[i-1],"ButtonNoBG"))
					{
						// check if players has enough money
						if(Level.GetMoney() - Level.GetUpgradePrice(i) >= 0)
						{
							// change sound
							MainMenu.ButtonSound();
						
							// upgrade the car
							Level.SetCarLevel(currentCar,carLevel+1);
							
							// mines the money
							Level.SetMoney(Level.GetMoney() - Level.GetUpgradePrice(i));
						}
						// not enough money indicator
						else
						{
							// show popup
							popup = true;
						}
					}
					
					// price
					GUI.Label(new Rect(316,Screen.height-198+40*(i-1),150,40),"$" + Level.GetUpgradePrice(i));
				}
				// locked
				else
				{
					// locked image
					GUI.DrawTexture(new Rect(266,Screen.height-198+40*(i-1),40,40),upgradeLock);
					
					// price
					GUI.Label(new Rect(316,Screen.height-198+40*(i-1),150,40),"$" + Level.GetUpgradePrice(i));
				}
			}
		}
		
		// show popup
		if(popup)
		{
			// popup
			GUI.Box(new Rect(Screen.width/2-190,Screen.height/2-75,380,150),"");
			GUI.Label(new Rect(Screen.width/2-150,Screen.height/2-70,300,50),Translate.de("nomoney",Level.GetLang()));
			
			// buy gold
			if(GUI.Button(new Rect(Screen.width/2-180-5,Screen.height/2,180,50),Translate.de("getcoins",Level.GetLang())))
			{
					// change sound
					MainMenu.ButtonSound();
					
					// do the camera movements
					GameObject.Find("Garage Camera").GetComponent<RotateShowroom>().ExitTuning();
					tuning = false;
					MainMenu.ChangeCamera();
					
					// destroy the currently shown car
					Destroy(car);
					
					// check for temporary car change
					if(GameObject.Find("Scripts").GetComponent<MapChooser>().noCar && Level.GetCarUnlock(currentCar) == 1)
					{
						// set the temp value to false
						GameObject.Find("Scripts").GetComponent<MapChooser>().noCar = false;
						Level.SetCar(currentCar);
					}
					
					// reset the current car
					currentCar = Level.GetCar();
					if(currentCar == -1) currentCar = 0;
					
					// create the first car
					car = (GameObject)Instantiate(cars[currentCar], GameObject.Find("Car").transform.position, GameObject.Find("Car").transform.rotation);
					
					// change scrips
					GetComponent<TruckChooser>().enabled = false;
					// Repeats the cleanup from Back so the garage resets to the saved car, then
					// hands over to GetPremium instead of MapChooser.
					GetComponent<GetPremium>().enabled = true;
			}
			
			// close popup
			if(GUI.Button(new Rect(Screen.width/2+5,Screen.height/2,180,50),Translate.de("close",Level.GetLang())))
			{
				// change sound
				MainMenu.ButtonSound();
			
				// close popup
				popup = false;
			}
		}
		
		// show popup2
		if(popup2)
		{
			// popup
			GUI.Box(new Rect(Screen.width/2-175,Screen.height/2-75,350,150),"");
			GUI.Label(new Rect(Screen.width/2-150,Screen.height/2-70,300,70),Translate.de("50percent",Level.GetLang()));
			
			// close popup
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,Screen.height/2,bWidth,bHeight),"","Deny"))
			{
				// change sound
				MainMenu.ButtonSound();
			
				// close popup
				popup2 = false;
			}
		}
	}

}
