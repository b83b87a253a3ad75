// Stand-in only, not part of Unity's API: the engine's frame loop and scene list, and the state that
// the example feeds in (input) and reads back (the last GUI pass, reported events). It runs frames in
// Unity's order and calls the scripts' messages by name on enabled behaviours of active objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		// Game time of one frame, before Time.timeScale.
		public const float FrameTime = 0.02f;

		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static string[] SceneNames = { };
		public static Action<int> BuildScene;
		public static readonly List<string> Reports = new List<string>();
		public static readonly List<GuiItem> Gui = new List<GuiItem>();

		public static readonly List<Touch> Touches = new List<Touch>();
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static Vector3 Acceleration;
		// A tap in GUI coordinates (origin top left), for the next frame's controls.
		public static Vector2? Click;

		internal static int? PendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A new start of the game: an empty scene, input and clock. PlayerPrefs stay, as on the phone.
		public static void Reset()
		{
			Unload();
			Resources.Clear();
			Reports.Clear();
			Gui.Clear();
			Touches.Clear();
			KeysDown.Clear();
			Axes.Clear();
			Acceleration = Vector3.zero;
			Click = null;
			PendingLevel = null;
			Time.time = 0;
			Time.timeScale = 1;
			RenderSettings.skybox = null;
			AdBannerObserver.Banner = null;
		}

		public static void Report(string line) => Reports.Add(line);

		// Takes the scene's objects out of the scene, as assets that Instantiate copies.
		public static void MakeAsset(GameObject go) => RemoveFromScene(go, false);

		public static void LoadLevel(int index)
		{
			PendingLevel = null;
			Unload();
			BuildScene(index);
			Application.loadedLevel = index;
			Report("scene " + index + " (" + SceneNames[index] + ") loaded");
		}

		// Every scene object goes, as when a scene is left.
		static void Unload()
		{
			foreach (var behaviour in Live(null))
				Send(behaviour, "OnDisable");
			foreach (var go in Objects)
			{
				go.inScene = false;
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			Objects.Clear();
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			for (var waiting = Live(false); waiting.Count > 0; waiting = Live(false))
				foreach (var behaviour in waiting)
					if (!behaviour.started && IsLive(behaviour))
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
			if (Time.timeScale > 0)
			{
				Time.time += Time.deltaTime;
				Broadcast("FixedUpdate");
				foreach (var go in Objects.ToArray())
					if (go.active && go.rigidbody is Rigidbody body)
						Step(body);
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			GUI.BeginPass();
			Broadcast("OnGUI");
			Click = null;
			KeysDown.Clear();
			if (PendingLevel is int level)
				LoadLevel(level);
		}

		// Moves the body by its velocity and turns it by its angular velocity; there are no contacts.
		static void Step(Rigidbody body)
		{
			var transform = body.transform;
			transform.position += body.velocity * Time.deltaTime;
			var spin = body.angularVelocity.magnitude;
			if (spin > 0)
				transform.rotation = Quaternion.AngleAxis(spin * Time.deltaTime * Mathf.Rad2Deg, body.angularVelocity) * transform.rotation;
		}

		static bool IsLive(MonoBehaviour behaviour) =>
			!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.active;

		// The behaviours that get messages; with started null, those not yet started as well.
		static List<MonoBehaviour> Live(bool? started = true)
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in Objects.ToArray())
				foreach (var component in go.components.ToArray())
					if (component is MonoBehaviour behaviour && (started == null || behaviour.started == started) && IsLive(behaviour))
						list.Add(behaviour);
			return list;
		}

		static void Broadcast(string message)
		{
			foreach (var behaviour in Live())
				if (IsLive(behaviour))
					Send(behaviour, message);
		}

		internal static void Send(Behaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
				return;
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void AddToScene(GameObject go)
		{
			go.inScene = true;
			Objects.Add(go);
			foreach (var child in go.transform.children)
				AddToScene(child.gameObject);
		}

		internal static void RemoveFromScene(GameObject go, bool destroy)
		{
			go.inScene = false;
			go.destroyed |= destroy;
			Objects.Remove(go);
			foreach (var child in go.transform.children)
				RemoveFromScene(child.gameObject, destroy);
		}
	}
}
