using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's session as the player would, from a new install of the game.
public class Game
{
	public readonly Session Session;

	// A new install, or with newInstall false a new start that keeps the saved game.
	public Game(bool newInstall = true)
	{
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		if (newInstall)
			PlayerPrefs.DeleteAll();
		Session = new Session();
		Do("wait 0.02");
	}

	public List<string> Do(params string[] commands) => commands.SelectMany(Session.Run).ToList();

	public List<string> Screen() => Session.Run("screen");

	// The lines of the last GUI pass, HUD and cameras that hold the fragment.
	public List<string> Shown(string fragment) => Screen().Where(line => line.Contains(fragment)).ToList();

	// Taps the middle of the first control of the last GUI pass whose line holds the fragment.
	public List<string> Tap(string fragment)
	{
		var item = Engine.Gui.FirstOrDefault(i => i.ToString().Contains(fragment));
		Assert.True(item != null, "nothing on screen shows " + fragment);
		return Do($"tap {item.rect.x + item.rect.width / 2} {item.rect.y + item.rect.height / 2}");
	}

	// The race scene for an open track, with the given truck owned and selected, as Loading starts it;
	// saved changes the saved game first.
	public static Game Race(int map, int car = 0, Action saved = null)
	{
		var game = new Game();
		saved?.Invoke();
		Level.SetCarUnlock(car, 1);
		Level.SetCar(car);
		Level.UnlockMap(map);
		Level.map = map;
		Application.LoadLevel("proba");
		game.Do("wait 0.02", "wait 0.02");
		return game;
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// Whether the menu screen T on "Scripts" is enabled.
	public static bool On<T>() where T : Behaviour => Find<T>("Scripts").enabled;

	public static CarControl Truck => Find<CarInput>("Main").getSelectedCar();
}
