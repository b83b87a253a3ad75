/*
 * Shows a scrollable world map with six country bubbles, and after a country is picked, a strip of
 * that country's four tracks, each either a locked picture or a button that starts the track.
 * Update pans the map by touch drag and clamps groupX/groupY, and OnGUI uses them as the map's
 * origin on the next frame. zone and zoneActive carry the chosen country from one frame to the
 * next, and noCar hides the bubbles while Level.GetCar() reports no car. Navigation disables this
 * component and enables a sibling component on the same GameObject: MainMenu, TruckChooser,
 * GetPremium or Loading.
 */
using System;
using UnityEngine;

[Serializable]
public class MapChooser : MonoBehaviour
{
	public GUISkin mySkin;

	public int page = 1;

	public Texture2D backgroundTexture;

	public Texture2D map;

	public Texture2D fadeL;

	public Texture2D fadeT;

	public Texture2D fadeR;

	public Texture2D selectTracks;

	public Texture2D[] timeCups;

	public Texture2D swipe;

	public Texture2D[] tracks;

	public Texture2D locked;

	private int zone;

	private bool zoneActive;

	public bool noCar = true;

	private int groupX;

	private int groupY;

	private bool canpress = true;

	private int[] levels;

	public float smoothTimeX = 0.1f;

	public float smoothTimeY = 0.1f;

	public float smoothX;

	public float smoothY;

	public float velocityX;

	public float velocityY;

	public virtual void Start()
	{
		levels = new int[1];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = 0;
		}
		// Starts the map offset by half a screen in each direction; Update later keeps the offset
		// between (Screen.width - 2560, Screen.height - 1280) and (0, 0).
		groupX = -Screen.width / 2;
		groupY = -Screen.height / 2;
	}

	public virtual void Back()
	{
		zoneActive = false;
		GetComponent<MapChooser>().enabled = false;
		GetComponent<MainMenu>().enabled = true;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		// Square size of the bottom-bar buttons; lineHeight is the row they sit on.
		float butWidth = 80;
		float butHeight = 80;
		float lineHeight = Screen.height - butHeight;
		// A car id of 0 or more clears noCar; only the -1 check further down sets it again.
		if (Level.GetCar() >= 0)
		{
			noCar = false;
		}
		// The group shifts the 2560x1280 map by the pan offset, so the bubble rectangles below are
		// in map coordinates and scroll with the map.
		GUI.BeginGroup(new Rect(groupX, groupY, 2560, 1280));
		GUI.DrawTexture(new Rect(0, 0, 2560, 1280), map);
		// Bubbles are hidden while a country's track strip is open, so a tap on the strip cannot
		// also select a different country.
		if (!zoneActive && !noCar)
		{
			if (GUI.Button(new Rect(621, 500, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 1;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(631, 495, 200, 100), "USA");
			if (GUI.Button(new Rect(1224, 519, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 2;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(1234, 514, 200, 100), "ROMANIA");
			if (GUI.Button(new Rect(1215, 312, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 3;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(1225, 307, 200, 100), "SWEDEN");
			if (GUI.Button(new Rect(1826, 561, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 4;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(1836, 556, 200, 100), "JAPAN");
			if (GUI.Button(new Rect(1820, 906, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 5;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(1830, 901, 200, 100), "AUSTRALIA");
			if (GUI.Button(new Rect(759, 900, 256, 128), string.Empty, GUI.skin.GetStyle("Bubble")))
			{
				zone = 6;
				zoneActive = true;
				MainMenu.ButtonSound();
			}
			GUI.Label(new Rect(769, 895, 200, 100), "ARGENTINA");
		}
		GUI.EndGroup();
		// Drawn after EndGroup, so these edge fades stay fixed on screen over the scrolling map.
		GUI.DrawTexture(new Rect(0, 0, 100, Screen.height), fadeL);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, 100), fadeT);
		GUI.DrawTexture(new Rect(Screen.width - 100, 0, 100, Screen.height), fadeR);
		// Tiles the 80-pixel bar texture from x = 0 in steps of 80 until it reaches the screen
		// width, forming the bottom bar.
		for (int i = 0; i < Screen.width; i += 80)
		{
			GUI.DrawTexture(new Rect(i, Screen.height - 80, 80, 80), backgroundTexture);
		}
		// With no car, a centered prompt is drawn whose Car button switches to TruckChooser in the
		// same way as the bottom-bar Car button.
		if (Level.GetCar() == -1)
		{
			noCar = true;
			GUI.Box(new Rect(Screen.width / 2 - 275, Screen.height / 2 - 80, 600, 180), string.Empty);
			GUI.Label(new Rect(Screen.width / 2 - 260, Screen.height / 2 - 100, 550, 140), Translate.de("swipe", Level.GetLang()) + "\r\n" + Translate.de("buyfirstcar", Level.GetLang()));
			if (GUI.Button(new Rect((Screen.width / 2) - (butWidth / 2), Screen.height / 2, butWidth, butHeight), string.Empty, GUI.skin.GetStyle("Car")))
			{
				MainMenu.ButtonSound();
				zoneActive = false;
				MainMenu.ButtonSound();
				MainMenu.ChangeCamera();
				TruckChooser.visible = true;
				GetComponent<MapChooser>().enabled = false;
				GetComponent<TruckChooser>().enabled = true;
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu.ButtonSound();
			Back();
		}
		if (GUI.Button(new Rect(30, lineHeight, butWidth, butHeight), string.Empty, GUI.skin.GetStyle("Back")))
		{
			MainMenu.ButtonSound();
			Back();
		}
		// The Money and Car buttons sit at the right end of the bar; with a 1280-wide screen the
		// Money button is at x = 1100 and the Car button at x = 1190.
		if (GUI.Button(new Rect(Screen.width - (butWidth * 2) - 20, lineHeight, butWidth, butHeight), string.Empty, GUI.skin.GetStyle("Money")))
		{
			MainMenu.ButtonSound();
			GetComponent<MapChooser>().enabled = false;
			GetComponent<GetPremium>().enabled = true;
		}
		if (GUI.Button(new Rect(Screen.width - butWidth - 10, lineHeight, butWidth, butHeight), string.Empty, GUI.skin.GetStyle("Car")))
		{
			zoneActive = false;
			MainMenu.ButtonSound();
			MainMenu.ChangeCamera();
			TruckChooser.visible = true;
			GetComponent<MapChooser>().enabled = false;
			GetComponent<TruckChooser>().enabled = true;
		}
		GUI.DrawTexture(new Rect(10, Screen.height - 228, 128, 128), swipe);
		GUI.Label(new Rect(Screen.width / 2 - 200, lineHeight, 400, butHeight), Translate.de("progress", Level.GetLang()) + ": " + Level.GetProgress() + "%  " + Translate.de("money", Level.GetLang()) + ": " + Level.GetMoney() + "$");
		// The track strip is drawn last so it covers the map and the bottom bar; its Deny button
		// only closes the strip and leaves zone unchanged.
		if (zoneActive)
		{
			GUI.DrawTexture(new Rect(0, Screen.height / 2 - selectTracks.height / 2, Screen.width, selectTracks.height), selectTracks);
			if (GUI.Button(new Rect(Screen.width - 65, Screen.height / 2 - selectTracks.height / 2, 50, 50), string.Empty, GUI.skin.GetStyle("Deny")))
			{
				MainMenu.ButtonSound();
				zoneActive = false;
			}
			int trackWidth = 180;
			int trackHeight = 180;
			if (zone == 1)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "USA", GUI.skin.GetStyle("LeftText"));
			}
			else if (zone == 2)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "Romania", GUI.skin.GetStyle("LeftText"));
			}
			else if (zone == 3)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "Sweden", GUI.skin.GetStyle("LeftText"));
			}
			else if (zone == 4)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "Japan", GUI.skin.GetStyle("LeftText"));
			}
			else if (zone == 5)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "Australia", GUI.skin.GetStyle("LeftText"));
			}
			else if (zone == 6)
			{
				GUI.Label(new Rect(20, Screen.height / 2 - selectTracks.height / 2 + 5, 256, 30), "Argentina", GUI.skin.GetStyle("LeftText"));
			}
			// Track numbers run 1 to 24 as (zone - 1) * 4 + slot, with the tracks texture one
			// index lower; for zone 3, slot 2 this gives track 10 and tracks[9]. The four slots
			// sit at -390, -190, +10 and +210 pixels from the screen center.
			if (Level.GetUnlockedMap(((zone - 1) * 4) + 1) == 1)
			{
				if (GUI.Button(new Rect((Screen.width / 2) - 390, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), tracks[(zone - 1) * 4], GUI.skin.GetStyle("ButtonNoBg")))
				{
					// Level.map is set before Loading is enabled, so Loading can see which track
					// was picked.
					Level.map = ((zone - 1) * 4) + 1;
					GetComponent<MapChooser>().enabled = false;
					GetComponent<Loading>().enabled = true;
				}
				// A medal value of -1 means no medal; any other value is used directly as an index
				// into timeCups.
				if (TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 1) != -1)
				{
					GUI.DrawTexture(new Rect((Screen.width / 2) - 390, (Screen.height / 2) - (trackHeight / 2) + 10, 50, 50), timeCups[TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 1)]);
				}
				GUI.Label(new Rect((Screen.width / 2) - 390, (Screen.height / 2) - (trackHeight / 2) + 150, 80, 30), ConvertTime(((zone - 1) * 4) + 1));
			}
			else
			{
				GUI.DrawTexture(new Rect((Screen.width / 2) - 390, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), locked);
			}
			// Second slot, same pattern as the first with the track number one higher.
			if (Level.GetUnlockedMap(((zone - 1) * 4) + 2) == 1)
			{
				if (GUI.Button(new Rect((Screen.width / 2) - 190, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), tracks[((zone - 1) * 4) + 1], GUI.skin.GetStyle("ButtonNoBg")))
				{
					Level.map = ((zone - 1) * 4) + 2;
					GetComponent<MapChooser>().enabled = false;
					GetComponent<Loading>().enabled = true;
				}
				if (TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 2) != -1)
				{
					GUI.DrawTexture(new Rect((Screen.width / 2) - 190, (Screen.height / 2) - (trackHeight / 2) + 10, 50, 50), timeCups[TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 2)]);
				}
				GUI.Label(new Rect((Screen.width / 2) - 190, (Screen.height / 2) - (trackHeight / 2) + 150, 80, 30), ConvertTime(((zone - 1) * 4) + 2));
			}
			else
			{
				GUI.DrawTexture(new Rect((Screen.width / 2) - 190, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), locked);
			}
			// Third slot; a locked track shows only the locked texture, with no medal or time.
			if (Level.GetUnlockedMap(((zone - 1) * 4) + 3) == 1)
			{
				if (GUI.Button(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), tracks[((zone - 1) * 4) + 2], GUI.skin.GetStyle("ButtonNoBg")))
				{
					Level.map = ((zone - 1) * 4) + 3;
					GetComponent<MapChooser>().enabled = false;
					GetComponent<Loading>().enabled = true;
				}
				if (TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 3) != -1)
				{
					GUI.DrawTexture(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - (trackHeight / 2) + 10, 50, 50), timeCups[TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 3)]);
				}
				GUI.Label(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - (trackHeight / 2) + 150, 80, 30), ConvertTime(((zone - 1) * 4) + 3));
			}
			else
			{
				GUI.DrawTexture(new Rect((Screen.width / 2) + 10, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), locked);
			}
			// Fourth and last slot for the zone, track (zone - 1) * 4 + 4.
			if (Level.GetUnlockedMap(((zone - 1) * 4) + 4) == 1)
			{
				if (GUI.Button(new Rect((Screen.width / 2) + 210, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), tracks[((zone - 1) * 4) + 3], GUI.skin.GetStyle("ButtonNoBg")))
				{
					Level.map = ((zone - 1) * 4) + 4;
					GetComponent<MapChooser>().enabled = false;
					GetComponent<Loading>().enabled = true;
				}
				if (TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 4) != -1)
				{
					GUI.DrawTexture(new Rect((Screen.width / 2) + 210, (Screen.height / 2) - (trackHeight / 2) + 10, 50, 50), timeCups[TrackMedals.GetMedalForTrack(((zone - 1) * 4) + 4)]);
				}
				GUI.Label(new Rect((Screen.width / 2) + 210, (Screen.height / 2) - (trackHeight / 2) + 150, 80, 30), ConvertTime(((zone - 1) * 4) + 4));
			}
			else
			{
				GUI.DrawTexture(new Rect((Screen.width / 2) + 210, (Screen.height / 2) - (trackHeight / 2) + 10, trackWidth, trackHeight), locked);
			}
		}
	}

	public virtual void Update()
	{
		// Each moving touch adds a smoothed, doubled drag delta to the offset. The y delta is
		// negated because touch y counts upward while GUI y counts downward.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase == TouchPhase.Moved)
			{
				canpress = false;
				smoothX = Mathf.SmoothDamp(smoothX, touch.deltaPosition.x * 2, ref velocityX, smoothTimeX);
				smoothY = Mathf.SmoothDamp(smoothY, -touch.deltaPosition.y * 2, ref velocityY, smoothTimeY);
				groupX = (int)(groupX + smoothX);
				groupY = (int)(groupY + smoothY);
				// Clamps keep the map covering the screen: for a 1280-wide screen groupX stays
				// between -1280 and 0.
				if (groupX > 0)
				{
					groupX = 0;
				}
				if (groupY > 0)
				{
					groupY = 0;
				}
				if (groupX < Screen.width - 2560)
				{
					groupX = Screen.width - 2560;
				}
				if (groupY < Screen.height - 1280)
				{
					groupY = Screen.height - 1280;
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				canpress = true;
			}
		}
	}

	/// <summary>
	/// Splits the stored top time into minutes and seconds and pads the seconds to two digits, so
	/// 125 becomes "2:05".
	/// </summary>
	public virtual string ConvertTime(int track)
	{
		int topTime = TrackTimes.GetTopTimeOnTrack(track);
		int minutes = topTime / 60;
		int seconds = topTime % 60;
		string minutesText = minutes.ToString();
		string secondsText = seconds.ToString();
		if (seconds < 10)
		{
			secondsText = "0" + secondsText;
		}
		return minutesText + ":" + secondsText;
	}
}
