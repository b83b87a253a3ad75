/*
 * In-race pause panel with Resume, Restart and Main Menu buttons laid out on a 327-pixel square.
 * Resume and Escape call Back, which resets Time.timeScale to 1 and hands control back to the
 * CarInput on the "Main" object.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	public GUISkin mySkin;

	[NonSerialized]
	public static bool win;

	public bool canPressBack;

	public Texture2D background;

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		Rect rect = new Rect(Screen.width / 2 - (327 / 2), Screen.height / 2 - (327 / 2), 327, 327);
		GUI.DrawTexture(rect, background);
		float butWidth = 200;
		float butHeight = 60;
		// The panel is split into eighths; the title and the three buttons are centered at 1.5, 3,
		// 5 and 7 eighths of its height.
		float eighth = rect.height / 8;
		GUI.Box(new Rect((rect.width / 2) - (butWidth / 2) + rect.x, (eighth * 1.5f) - (butHeight / 2) + rect.y, butWidth, butHeight / 1.5f), Translate.de("pause", Level.GetLang()));
		if (Input.GetKeyDown(KeyCode.Escape) && canPressBack)
		{
			Back();
		}
		if (GUI.Button(new Rect((rect.width / 2) - (butWidth / 2) + rect.x, (eighth * 3) - (butHeight / 2) + rect.y, butWidth, butHeight), Translate.de("resume", Level.GetLang())))
		{
			Back();
		}
		if (GUI.Button(new Rect((rect.width / 2) - (butWidth / 2) + rect.x, (eighth * 5) - (butHeight / 2) + rect.y, butWidth, butHeight), Translate.de("restart", Level.GetLang())))
		{
			GameObject.Find("Main").GetComponent<CarInput>().StopSound(false);
			// Time.timeScale carries over across scene loads, so it is reset to 1 before both
			// reloads.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect((rect.width / 2) - (butWidth / 2) + rect.x, (eighth * 7) - (butHeight / 2) + rect.y, butWidth, butHeight), Translate.de("mainmenu", Level.GetLang())))
		{
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}
	}

	public virtual void Back()
	{
		// Clearing canPressBack here and setting it on CarInput passes the Escape handling back to
		// CarInput.
		canPressBack = false;
		CarInput carInput = GameObject.Find("Main").GetComponent(typeof(CarInput)) as CarInput;
		Time.timeScale = 1;
		carInput.StopSound(false);
		carInput.DisableGui(true);
		carInput.canPressBack = true;
		enabled = false;
	}
}
