/*
 * Options screen holding a steering slider and a two-choice skill toggle. The slider value is only
 * written with Level.SetOptions when Accept is pressed; Back reloads the saved value and returns
 * to MainMenu without saving.
 */
using System;
using UnityEngine;

[Serializable]
public class Options : MonoBehaviour
{
	public GUISkin mySkin;

	private float hSliderValue;

	public Texture2D backgroundTexture;

	public Texture2D fadeL;

	public Texture2D fadeT;

	public Texture2D fadeR;

	public bool toggle;

	public bool toggle2;

	public virtual void Start()
	{
		// Starts the slider from the saved value so the screen shows the current setting.
		hSliderValue = Level.GetOptions();
	}

	public virtual void OnEnabled()
	{
		hSliderValue = Level.GetOptions();
	}

	public virtual void Back()
	{
		// Reloading here throws away unsaved slider changes before leaving the screen.
		hSliderValue = Level.GetOptions();
		GetComponent<Options>().enabled = false;
		GetComponent<MainMenu>().enabled = true;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0, 0, 100, Screen.height), fadeL);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, 100), fadeT);
		GUI.DrawTexture(new Rect(Screen.width - 100, 0, 100, Screen.height), fadeR);
		for (int i = 0; i < Screen.width; i += 80)
		{
			GUI.DrawTexture(new Rect(i, Screen.height - 80, 80, 80), backgroundTexture);
		}
		float butWidth = 80;
		float butHeight = 80;
		float lineHeight = Screen.height - butHeight;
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
		if (GUI.Button(new Rect(Screen.width - butWidth - 30, lineHeight, butWidth, butHeight), string.Empty, GUI.skin.GetStyle("Accept")))
		{
			MainMenu.ButtonSound();
			Level.SetOptions(hSliderValue);
			GetComponent<Options>().enabled = false;
			GetComponent<MainMenu>().enabled = true;
		}
		GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 500, 200), string.Empty, GUI.skin.GetStyle("BoxH"));
		GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 90, 300, 40), Translate.de("steering", Level.GetLang()));
		// The slider is limited to the range 0.1 to 1.
		hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 40, 200, 30), hSliderValue, 0.1f, 1f);
		GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), Translate.de("selectyourskills", Level.GetLang()));
		// GUI.Toggle returns true while a toggle is on, so Level.SetDifficulty is called on every
		// GUI pass for the selected option. Clicking the other option sets its flag and clears
		// this one, making the two behave as a pair.
		if (GUI.Toggle(new Rect(Screen.width / 2 - 170, Screen.height / 2 + 50, 170, 65), toggle, Translate.de("amateur", Level.GetLang())))
		{
			toggle = true;
			toggle2 = false;
			Level.SetDifficulty(0);
		}
		if (GUI.Toggle(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 50, 170, 65), toggle2, Translate.de("professional", Level.GetLang())))
		{
			toggle = false;
			toggle2 = true;
			Level.SetDifficulty(1);
		}
	}
}
