using System;
using UnityEngine;

/// <summary>
/// Loading screen: MapChooser enables it once Level.map is set. It shows its picture and loads the
/// race scene, which builds the chosen track.
/// </summary>
[Serializable]
public class Loading : MonoBehaviour
{
	public Texture2D loadingTexture;

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingTexture);
		Application.LoadLevel("proba");
	}
}
