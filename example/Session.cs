// The start: does the engine's part. It builds the scenes, runs the frames and turns the player's
// typed commands into taps, touches, tilt, keys and physics contacts; `screen` prints what the
// screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Session
{
	static readonly Type[] views = { typeof(CamSmoothFollow), typeof(CamFixTo), typeof(CamSmoothLookAt), typeof(CamSmoothLookAtFromPos) };

	// The finger that `hold` puts down, until `release`.
	Touch? finger;

	public bool Quit { get; private set; }

	public Session()
	{
		Engine.Reset();
		Engine.SceneNames = new[] { "menu", "proba" };
		Engine.BuildScene = level =>
		{
			if (level == 0)
				Scenes.BuildMenu();
			else
				Scenes.BuildRace();
		};
		Scenes.AddMaps();
		Engine.LoadLevel(0);
	}

	// What the game reported since the last call: scene loads, the quit, opened URLs.
	public List<string> Output()
	{
		var lines = new List<string>(Engine.Reports);
		Engine.Reports.Clear();
		Quit |= lines.Contains("quit");
		return lines;
	}

	public List<string> Run(string command)
	{
		var words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return Output();
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		var extra = new List<string>();
		switch (words[0])
		{
			case "tap":
				var point = new Vector2(Number(1), Number(2));
				Engine.Click = point;
				Frame(Touching(TouchPhase.Began, point, Vector2.zero));
				Frame(Touching(TouchPhase.Ended, point, Vector2.zero));
				break;
			case "hold":
				finger = Touching(TouchPhase.Began, new Vector2(Number(1), Number(2)), Vector2.zero);
				Frame();
				break;
			case "release":
				if (finger is Touch held)
					finger = new Touch { phase = TouchPhase.Ended, position = held.position };
				Frame();
				finger = null;
				break;
			case "drag":
				var delta = new Vector2(Number(1), -Number(2));
				if (finger is Touch down)
				{
					finger = new Touch { phase = TouchPhase.Moved, position = new Vector2(down.position.x + delta.x, down.position.y + delta.y), deltaPosition = delta };
					Frame();
				}
				else
				{
					// A flick from the screen's centre: it moves in one frame and lifts in the next.
					var centre = new Vector2(Screen.width / 2 + delta.x, Screen.height / 2 + delta.y);
					Frame(new Touch { phase = TouchPhase.Moved, position = centre, deltaPosition = delta });
					Frame(new Touch { phase = TouchPhase.Ended, position = centre });
				}
				break;
			case "key":
				Engine.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Frame();
				Frame();
				break;
			case "tilt":
				Engine.Acceleration = new Vector3(Number(1), 0, 0);
				Frame();
				break;
			case "axis":
				Engine.Axes[words[1]] = Number(2);
				Frame();
				break;
			case "wait":
				for (int i = Math.Max(1, (int)Math.Round(Number(1) / Engine.FrameTime)); i > 0; i--)
					Frame();
				break;
			case "trigger":
				var target = GameObject.Find(words[1]) ?? throw new ArgumentException("no active object " + words[1]);
				var truck = GameObject.Find("Main").GetComponent<CarInput>().getSelectedCar();
				target.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
				Frame();
				break;
			case "screen":
				Frame();
				extra = OnScreen();
				break;
			case "quit":
				Quit = true;
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		var lines = Output();
		lines.AddRange(extra);
		return lines;
	}

	// A touch at a pixel from the top left, as Unity gives it: from the bottom left.
	static Touch Touching(TouchPhase phase, Vector2 point, Vector2 delta) =>
		new Touch { phase = phase, position = new Vector2(point.x, Screen.height - point.y), deltaPosition = delta };

	void Frame(params Touch[] touches)
	{
		Engine.Touches.Clear();
		// The held finger is finger 0; a tap or a flick is finger 1.
		for (int i = 0; i < touches.Length; i++)
			touches[i].fingerId = i + 1;
		if (finger is Touch held)
			Engine.Touches.Add(held);
		Engine.Touches.AddRange(touches);
		Engine.Frame();
		if (finger is Touch still && (still.phase == TouchPhase.Began || still.phase == TouchPhase.Moved))
			finger = new Touch { phase = TouchPhase.Stationary, position = still.position };
	}

	// What the screen shows: the last GUI pass, the HUD, the cameras and the ad banner.
	public List<string> OnScreen()
	{
		var lines = new List<string>();
		foreach (var item in Engine.Gui)
			lines.Add(item.ToString());
		foreach (var go in Engine.Objects)
		{
			if (!go.active)
				continue;
			var hud = go.GetComponent<GUITexture>();
			if (hud && hud.enabled)
			{
				var rect = hud.GetScreenRect();
				rect.y = Screen.height - rect.y - rect.height;
				lines.Add("hud " + go.name + " " + rect + " texture " + hud.texture?.name + " alpha " + hud.color.a.ToString("0.##", CultureInfo.InvariantCulture));
			}
			var text = go.GetComponent<GUIText>();
			if (text && text.enabled)
				lines.Add("text " + go.name + " \"" + text.text + "\"");
			var camera = go.GetComponent<Camera>();
			if (camera && camera.enabled)
			{
				var line = "camera " + go.name + " at " + go.transform.position;
				foreach (var view in views)
					if (go.GetComponent(view) is Behaviour script && script.enabled)
						line += " view " + view.Name;
				lines.Add(line);
			}
		}
		if (AdBannerObserver.Banner != null)
			lines.Add(AdBannerObserver.Banner);
		return lines;
	}
}
