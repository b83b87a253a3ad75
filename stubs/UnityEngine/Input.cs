// Stand-in for the Unity engine API (Unity 4 names and semantics): input, screen, time, saved
// preferences and the application. The example feeds the input through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		// Screen pixels, origin at the bottom left.
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Touch[] touches => Engine.Touches.ToArray();

		public static Vector3 acceleration => Engine.Acceleration;

		public static bool GetKeyDown(KeyCode key) => Engine.KeysDown.Contains(key);

		public static float GetAxis(string axisName) => Engine.Axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Kept in memory for the life of the process, as on the phone between runs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Romanian, Unknown }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The phone's language, read from the process's LANG (ro_RO.UTF-8 is Romanian).
		public static SystemLanguage systemLanguage
		{
			get
			{
				var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				var code = lang.Length >= 2 ? lang.Substring(0, 2) : "en";
				switch (code)
				{
					case "ar": return SystemLanguage.Arabic;
					case "zh": return SystemLanguage.Chinese;
					case "en": case "C.": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
					case "ja": return SystemLanguage.Japanese;
					case "ro": return SystemLanguage.Romanian;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		// Takes effect at the end of the frame, as in Unity.
		public static void LoadLevel(int index) => Engine.PendingLevel = index;

		public static void LoadLevel(string name) => Engine.PendingLevel = Array.IndexOf(Engine.SceneNames, name);

		public static void Quit() => Engine.Report("quit");

		public static void OpenURL(string url) => Engine.Report("open url " + url);
	}
}
