using System;
using UnityEngine;

/// <summary>
/// Shop screen: three coin packs bought through Android billing. A paid purchase adds the pack's
/// coins and sets premium, which keeps the ad banner off from the next start.
/// </summary>
[Serializable]
public class GetPremium : MonoBehaviour
{
	public GUISkin mySkin;

	public Texture2D backgroundTexture;

	public Texture2D fadeL;

	public Texture2D fadeT;

	public Texture2D fadeR;

	/// <summary>
	/// The billing product ids, which are also Translate's keys for the pack names.
	/// </summary>
	private string[] packs = { "gold", "silver", "bronze" };

	private int[] coins = { 60000, 25000, 10000 };

	public virtual void OnEnable()
	{
		IABAndroid.purchaseSucceededEvent += PurchaseSucceeded;
	}

	public virtual void OnDisable()
	{
		IABAndroid.purchaseSucceededEvent -= PurchaseSucceeded;
	}

	public virtual void PurchaseSucceeded(string productId)
	{
		Level.SetMoney(Level.GetMoney() + coins[Array.IndexOf(packs, productId)]);
		Level.SetPremium(1);
	}

	public virtual void Back()
	{
		GetComponent<GetPremium>().enabled = false;
		GetComponent<MapChooser>().enabled = true;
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
		GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 150, 500, 50), Translate.de("removeads", Level.GetLang()));
		// The packs stand side by side, 180 px wide with 20 px between them.
		for (int i = 0; i < packs.Length; i++)
		{
			if (GUI.Button(new Rect(Screen.width / 2 - 290 + i * 200, Screen.height / 2 - 80, 180, 120), Translate.de(packs[i], Level.GetLang()) + "\r\n" + coins[i]))
			{
				MainMenu.ButtonSound();
				IABAndroid.purchaseProduct(packs[i]);
			}
		}
		GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 60, 500, 60), Translate.de("removeads2", Level.GetLang()));
	}
}
