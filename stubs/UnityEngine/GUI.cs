// Stand-in for the Unity engine API (Unity 4 names and semantics): the immediate-mode GUI. Nothing
// is drawn: each control of a pass is recorded in Engine.Gui with its absolute rect, and a tap is
// taken by the first Button, Toggle or slider of the frame whose rect holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public static GUIContent none => new GUIContent();
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle(string styleName) => GUI.skin.GetStyle(styleName);
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUIStyle[] customStyles = { new GUIStyle { name = "custom0" }, new GUIStyle { name = "custom1" } };

		public GUIStyle GetStyle(string styleName)
		{
			// An unknown name adds and keeps a new empty style here, where Unity's skin logs an
			// error and gives back GUIStyle.none.
			if (!styles.TryGetValue(styleName, out var style))
				styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	// Stand-in only: one recorded control of the last GUI pass.
	public class GuiItem
	{
		public string kind, text, style, texture;
		public Rect rect;
		public float rotation;

		public override string ToString() =>
			kind + " " + rect + (!string.IsNullOrEmpty(text) ? " \"" + text.Replace("\r\n", "\\n").Replace("\n", "\\n") + "\"" : "") + (style != null ? " style " + style : "")
			+ (texture != null ? " texture " + texture : "") + (rotation != 0 ? " rotated " + rotation.ToString("0.#") : "");
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static readonly Stack<Vector2> origins = new Stack<Vector2>();

		public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }
		public static int depth;
		public static Matrix4x4 matrix;

		internal static void BeginPass()
		{
			current = null;
			matrix = new Matrix4x4();
			origins.Clear();
			Engine.Gui.Clear();
		}

		static Rect Place(string kind, Rect position, string text, GUIStyle style, Texture image)
		{
			var origin = origins.Count > 0 ? origins.Peek() : Vector2.zero;
			var rect = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			Engine.Gui.Add(new GuiItem { kind = kind, rect = rect, text = text, style = style?.name, texture = image?.name, rotation = matrix.rotation });
			return rect;
		}

		// True once a frame, for the first control that holds the tap.
		static bool Takes(Rect rect)
		{
			if (Engine.Click is Vector2 click && rect.Contains(click))
			{
				Engine.Click = null;
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture image) => Place("texture", position, null, null, image);

		public static void Label(Rect position, string text) => Place("label", position, text, null, null);

		public static void Label(Rect position, string text, GUIStyle style) => Place("label", position, text, style, null);

		public static void Box(Rect position, string text) => Place("box", position, text, null, null);

		public static void Box(Rect position, GUIContent content) => Place("box", position, null, null, null);

		public static void Box(Rect position, string text, GUIStyle style) => Place("box", position, text, style, null);

		public static bool Button(Rect position, string text) => Takes(Place("button", position, text, null, null));

		public static bool Button(Rect position, string text, GUIStyle style) => Takes(Place("button", position, text, style, null));

		public static bool Button(Rect position, GUIContent content, GUIStyle style) => Takes(Place("button", position, null, style, null));

		public static bool Button(Rect position, Texture image, GUIStyle style) => Takes(Place("button", position, null, style, image));

		public static bool Toggle(Rect position, bool value, string text) =>
			Takes(Place(value ? "toggle on" : "toggle off", position, text, null, null)) ? !value : value;

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			var click = Engine.Click;
			var rect = Place("slider " + value.ToString("0.##"), position, null, null, null);
			if (!Takes(rect))
				return value;
			return leftValue + (click.Value.x - rect.x) / rect.width * (rightValue - leftValue);
		}

		public static void BeginGroup(Rect position)
		{
			var rect = Place("group", position, null, null, null);
			// Only shifts the origin for the group's controls; nothing is clipped to the group's
			// rect as Unity does.
			origins.Push(new Vector2(rect.x, rect.y));
		}

		public static void EndGroup() => origins.Pop();

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			// viewRect is ignored and the scroll position comes back unchanged, since no input
			// scrolls it here; Unity returns it moved by a drag or the wheel.
			var rect = Place("scroll view", position, null, null, null);
			origins.Push(new Vector2(rect.x - scrollPosition.x, rect.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() => origins.Pop();
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Adds the angle to one recorded number and ignores the pivot, where Unity multiplies
		/// GUI.matrix by a rotation about that point.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.matrix.rotation += angle;
	}
}
