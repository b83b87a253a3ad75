/*
 * Draws a needle texture rotated by angle degrees about its bottom centre over the speedometer
 * dial, hidden when the shared static visible flag is false.
 */
using System;
using UnityEngine;

public class SpeedometerNeedle : MonoBehaviour
{
    public Texture2D texture;
    public float angle = -120;
    public Vector2 size = new Vector2(32.0F, 256.0F);
    private Vector2 pos = new Vector2(0.0F, 0.0F);
    private Rect rect;
    private Vector2 pivot;
    [NonSerialized]
    public static bool visible = true;
    public void Start() => UpdateSettings();
    public void OnGUI()
    {
        if (visible)
        {
            GUI.depth = 0;
            var matrix = GUI.matrix;
            // Rotation changes GUI.matrix, so the saved matrix is restored after drawing to keep
            // later GUI calls unrotated.
            GUIUtility.RotateAroundPivot(angle, pivot);
            GUI.DrawTexture(rect, texture);
            GUI.matrix = matrix;
        }
    }
    public void UpdateSettings()
    {
        pos = new Vector2(90, 30);
        rect = new Rect(pos.x - size.x * 0.5F, Screen.height - 105 - size.y * 0.5F, size.x, size.y);
        // Pivot is the rect's bottom centre so the needle swings about its base; the default
        // 32-pixel width puts it at x 74 + 16 = 90.
        pivot = new Vector2(rect.xMin + size.x / 2, rect.yMax);
    }
}
