/*
 * Shows a top-times screen with a full-screen background, a Back button and an empty box inside a
 * centred scroll view. Pressing Escape or the button disables this component and enables
 * MapChooser on the same object.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public class TopTimes : MonoBehaviour
{
    public GUISkin mySkin;
    public Texture2D backgroundTexture;
    public Vector2 scrollPosition = Vector2.zero;
    public void Back()
    {
        ((TopTimes)GetComponent(typeof(TopTimes))).enabled = false;
        ((MapChooser)GetComponent(typeof(MapChooser))).enabled = true;
    }
    public void OnGUI()
    {
        GUI.skin = mySkin;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundTexture);
        float buttonWidth = 180;
        float buttonHeight = 60;
        float buttonTop = Screen.height - buttonHeight - 30;
        if (Input.GetKeyDown(KeyCode.Escape))
            Back();
        if (GUI.Button(new Rect(30, buttonTop, buttonWidth, buttonHeight), "Back"))
            Back();
        // View and content rects are both 600x300, so the content never exceeds the view and
        // nothing scrolls.
        scrollPosition = GUI.BeginScrollView(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 160, 600, 300), scrollPosition, new Rect(0, 0, 600, 300));
        GUI.Box(new Rect(0, 0, 600, 300), string.Empty);
        GUI.EndScrollView();
    }
}
