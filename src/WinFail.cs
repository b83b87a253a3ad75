using UnityEngine;

public class WinFail : MonoBehaviour
{
	// GUI
	public GUISkin mySkin;
	
	// Variables
	[System.NonSerialized]
	public static bool win;
	public Texture2D background;
	/// <summary>
	/// Left empty on a first win with a medal, which makes the screen draw the cup instead of text.
	/// timeCups needs entries for medal indices 0 to 2.
	/// </summary>
	private string message = "";
	
	// only plays once
	private bool playedOnce;
	/// <summary>
	/// OnGUI runs several times per frame, and this flag keeps the payout and medal write to a
	/// single pass per instance.
	/// </summary>
	private bool doneOnce;
	
	private int moneyWin = 0;
	
	// the time prizes
	public Texture2D[] timeCups;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnGUI()
	{
		// set the skin
		GUI.skin = mySkin;
		
		// point system
		var box = new Rect(Screen.width/2 - 163,Screen.height/2-163,327,327);
		
		// background
		GUI.DrawTexture(box,background);
		
		// disable input
		var carInput = GameObject.Find("Main").GetComponent(typeof(CarInput)) as CarInput;
		carInput.DisableGui(false);
		
		float bWidth = 180;
		float bHeight = 45;
		// The box is split into six rows, 327/6 = 54.5 px each. Rows 1 to 5 hold the message,
		// time, prize, retry and main menu.
		var bOffset = box.height/6;
	
		
		if(win)
		{	
			// only do it once
			if(!doneOnce)
			{
				doneOnce = true;
				
				// check for first time beating the track
				if(Level.GetBeatTime(Level.map) == 0)
				{
					// get the time
					float time = GameObject.Find("Main").GetComponent<Timer>().guiTime2;
				
					// store the medal times
					var bronzeTime = TrackTimes.GetTime(Level.map,0);
					// Index 0 is the slowest passing time, and a time at or above it loses. With
					// limits 90/75/60, a time of 80 pays 2000 with medal 0, 70 pays 3500 with
					// medal 1, and 55 pays 5000 with medal 2.
					var silverTime = TrackTimes.GetTime(Level.map,1);
					// A stored top time of 0 counts as none. The new time is truncated to an int
					// when saved.
					var goldTime = TrackTimes.GetTime(Level.map,2);
					
					
					// check if the players' time is better than the top time
					if(TrackTimes.GetTopTimeOnTrack(Level.map) > time || TrackTimes.GetTopTimeOnTrack(Level.map) == 0)
						// set the top time
						TrackTimes.SetTopTimeOnTrack(Level.map,(int)time);
				
				
					// check results
					// fail
					if(time >= bronzeTime)
					{
						// show you lost
						message = "You Lost!";
					}
					// bronze
					else if(time <= bronzeTime && time > silverTime)
					{
						print("Bronze");
						
						// player money after winning - new track
						moneyWin = 2000;
						
						// add the money
						Level.SetMoney(moneyWin + Level.GetMoney());
						
						// bronze medal
						TrackMedals.SetMedalForTrack(Level.map,0);
						
						// players level in progress
						Level.UnlockMap(Level.map+1);
					}
					// silver
					else if(time <= silverTime && time > goldTime)
					{
						// player money after winning - new track
						moneyWin = 3500;
						
						// add the money
						Level.SetMoney(moneyWin + Level.GetMoney());
						// silver medal
						TrackMedals.SetMedalForTrack(Level.map,1);
						
						// players level in progress
						Level.UnlockMap(Level.map+1);
					}
					// gold
					else
					{
						// player money after winning - new track
						moneyWin = 5000;
						
						// add the money
						Level.SetMoney(moneyWin + Level.GetMoney());
						
						// top medal
						TrackMedals.SetMedalForTrack(Level.map,2);
						
						// players level in progress
						Level.UnlockMap(Level.map+1);
					}
				}
				// track was already beaten
				else
				{
					// On a repeat win the payout is always 5000 and medal 2 is written whatever
					// the time. Only a first win unlocks the next map.
					print("You Won!");
					
					// show you won
					message = "You Won!";
					
					// player money after winning
					moneyWin = 5000;
					
					// add the money
					Level.SetMoney(moneyWin + Level.GetMoney());
					
					// display the medals
					TrackMedals.SetMedalForTrack(Level.map,2);
				}
			}
			
			// medal check and time text
			if(message == "You Won!" || message == "You Lost!")
				// show the message - you won or you lost
				GUI.Label(new Rect(Screen.width/2-100,bOffset*1+box.y-30,200,60),message);
			else
				// show the medal
				GUI.DrawTexture(new Rect(Screen.width/2-30,bOffset*1+box.y-30,60,60),timeCups[TrackMedals.GetMedalForTrack(Level.map)]);
				
			// show the player's time
			GUI.Label(new Rect(Screen.width/2-150,bOffset*2+box.y-bHeight/2,300,bHeight),"Your Time: " + GameObject.Find("Main").GetComponent<Timer>().minutes + ":" + GameObject.Find("Main").GetComponent<Timer>().seconds);
		
			// moneyWin stays 0 after a first-run loss, so this line shows 0$.
			GUI.Label(new Rect(Screen.width/2-150,bOffset*3+box.y-bHeight/2,300,bHeight),"You won: " + moneyWin + "$");		
			
			// retry
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,bOffset*4+box.y-bHeight/2,bWidth,bHeight),Translate.de("retry",Level.GetLang())))
			{
				// Stop the engine sound
				GameObject.Find("Main").GetComponent<CarInput>().StopSound(false);
				
				// continue time
				Time.timeScale = 1;
				
				// go back to car
				Application.LoadLevel("proba");
			}
			
			// main menu
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,bOffset*5+box.y-bHeight/2,bWidth,bHeight),Translate.de("mainmenu",Level.GetLang())))
			{
				// continue time
				Time.timeScale = 1;
				
				// go to main menu
				Application.LoadLevel(0);
			}
		}
		else
		{
			// show you lost
			GUI.Label(new Rect(Screen.width/2-100,bOffset*1+box.y-30,200,60),"You Lost!");
			
			// retry
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,bOffset*4+box.y-bHeight/2,bWidth,bHeight),Translate.de("retry",Level.GetLang())))
			{
				// Stop the engine sound
				GameObject.Find("Main").GetComponent<CarInput>().StopSound(false);
				
				// continue time
				Time.timeScale = 1;
				
				// go back to car
				Application.LoadLevel("proba");
			}
		
			// main menu
			if(GUI.Button(new Rect(Screen.width/2-bWidth/2,bOffset*5+box.y-bHeight/2,bWidth,bHeight),Translate.de("mainmenu",Level.GetLang())))
			{
				// continue time
				Time.timeScale = 1;
				
				// go to main menu
				Application.LoadLevel(0);
			}
		}
	}
}
