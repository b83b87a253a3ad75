/*
 * Draws a speedometer dial texture at a fixed spot near the lower left of the screen on every GUI
 * pass while the shared static visible flag is true; depth 1 keeps it behind the needle drawn at
 * depth 0.
 */
using System;
using UnityEngine;

public class Speedometer : MonoBehaviour
{
    public Texture2D texture;
    public Vector2 size = new Vector2(32.0F, 256.0F);
    private Vector2 pos = new Vector2(0.0F, 0.0F);
    private Rect rect;
    [NonSerialized]
    public static bool visible = true;
    public void Start() => UpdateSettings();
    public void OnGUI()
    {
        if (visible)
        {
            GUI.depth = 1;
            var matrix = GUI.matrix;
            GUI.DrawTexture(rect, texture);
            GUI.matrix = matrix;
        }
    }
    public void UpdateSettings()
    {
        pos = new Vector2(90, 30);
        // Computed only from Start, so call again after the screen height changes; with the
        // default 32x256 size the rect spans x 74 to 106.
        rect = new Rect(pos.x - size.x * 0.5F, Screen.height - 80 - size.y * 0.5F, size.x, size.y);
    }
}
