/*
 * Plays races in the simulated Game and checks the truck, the HUD, the timer and the results.
 * Game.Race builds a race on a track, optionally with a truck index and an action that writes
 * saved values first. Driving adds the start lights and a held accelerator. Finish fires the
 * finish trigger in a first race on track 5.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Speed is measured along the truck's own forward axis, so driving backward reads negative.
	/// </summary>
	static float Speed => Vector3.Dot(Game.Truck.rigidbody.velocity, Game.Truck.transform.forward);

	static CarInput Main => Game.Find<CarInput>("Main");

	// After the start lights, with the accelerator held for the given seconds.
	static Game Driving(float seconds, Action saved = null)
	{
		var game = Game.Race(1, 0, saved);
		// Four seconds cover the start lights. (700, 300) lies inside the Accelerate pad at (544,
		// 118, 256x362).
		game.Do("wait 4", "hold 700 300", $"wait {seconds}", "release");
		return game;
	}

	[Fact]
	public void RaceStartsWithTheTrackTruckHudAndTheMapsWeather()
	{
		var game = Game.Race(6, 5);
		Assert.NotNull(GameObject.Find("Map6(Clone)"));
		Assert.Equal("Mertz(Clone)", Game.Truck.name);
		// The truck is placed on the track's SpawnPoint.
		Assert.Equal(GameObject.Find("SpawnPoint").transform.position, Game.Truck.transform.position);
		var screen = game.Screen();
		foreach (var hud in new[] { "Accelerate (544, 118, 256x362)", "Brake (0, 118, 256x362)", "Pause (10, 10, 100x100)", "Camera (690, 10, 100x100)", "Replace (690, 110, 100x100)", "Cup (-10, 37, 128x128) texture gold cup" })
			Assert.Contains(screen, line => line.StartsWith("hud " + hud));
		// Map 6 gets the Romania sky, rain with its sound, a dim 0.25 main light and smoke tinted
		// 143, 135, 116. Map 9 switches to snow, wind sound and the Sweden sky.
		Assert.Equal("sky Romania", RenderSettings.skybox.name);
		Assert.True(Main.rain.active && Main.rainAudio.isPlaying && !Main.snow.active);
		Assert.Equal(0.25f, Main.MainLight.intensity);
		var smoke = Game.Find<ParticleSystem>("SmokeLeft").startColor;
		Assert.Equal((143 / 255f, 135 / 255f, 116 / 255f), (smoke.r, smoke.g, smoke.b));
		Game.Race(9);
		Assert.True(Main.snow.active && Main.windAudio.isPlaying && !Main.rain.active);
		Assert.Equal("sky Sweden", RenderSettings.skybox.name);
	}

	[Fact]
	public void StartLightsGoOutOneASecondThenTurnGreenAndTheClockRuns()
	{
		var game = Game.Race(1);
		float Light(int i) => Game.Find<Light>("semafor" + i).intensity;
		game.Do("wait 1");
		// Each second one light goes out (intensity 0) and the next one lights at 5.
		Assert.Equal((0f, 5f), (Light(1), Light(2)));
		game.Do("wait 1");
		Assert.Equal((0f, 5f), (Light(2), Light(3)));
		game.Do("wait 1");
		Assert.Equal((0f, 5f), (Light(3), Light(4)));
		Assert.False(Game.Find<Timer>("Main").start);
		game.Do("wait 1");
		// At four seconds the last light turns green, and only then does the timer start.
		Assert.True(Game.Find<Timer>("Main").start);
		Assert.Equal(Color.green, Game.Find<Light>("semafor4").color);
		Assert.Equal(5f, Light(4));
		game.Do("wait 2");
		Assert.Single(game.Shown("text Timer Text \"00:02\""));
	}

	[Fact]
	public void AcceleratorAfterGreenSpeedsUpAndBrakeSlowsWithItsLightsOn()
	{
		var game = Game.Race(1);
		game.Do("hold 700 300", "wait 4.5");
		// A press made before green still gives speed 0 half a second after green, so the test
		// presses again.
		Assert.Equal(0f, Speed);
		game.Do("release", "hold 700 300", "wait 2");
		Assert.InRange(Speed, 15, 17);
		Assert.True(Game.Find<ParticleSystem>("SmokeLeft").enableEmission);
		Assert.Contains(game.Screen(), line => line.StartsWith("texture (74, 247, 32x256) texture needle rotated -5"));
		// (100, 300) lies in the Brake pad at (0, 118, 256x362). Its lights burn at 2 while
		// braking, and once the truck has stopped and the pad is released, they go out and the
		// smoke stops.
		game.Do("release", "hold 100 300", "wait 0.5");
		Assert.InRange(Speed, 5, 7);
		Assert.Equal(2f, Game.Find<Light>("BrakeLeft").intensity);
		game.Do("wait 0.5", "release");
		Assert.Equal(0f, Speed);
		Assert.Equal(0f, Game.Find<Light>("BrakeLeft").intensity);
		Assert.False(Game.Find<ParticleSystem>("SmokeLeft").enableEmission);
		// After a short brake tap, two seconds of holding still reach a speed of 15 to 17.
		game.Do("hold 700 300", "wait 1", "tap 100 300", "wait 1");
		Assert.InRange(Speed, 15, 17);
	}

	[Fact]
	public void BrakeNeverReversesARollingTruckButReversesOneThatStopped()
	{
		var game = Driving(1);
		game.Do("hold 100 300", "wait 2");
		// Braking a moving truck only stops it, and the gear stays 1. A fresh press after the stop
		// selects reverse (-1) and drives backward at 7 to 9 with the brake lights off.
		Assert.Equal((0f, 1f), (Speed, Game.Truck.gearInput));
		game.Do("release", "hold 100 300", "wait 1");
		Assert.Equal(-1f, Game.Truck.gearInput);
		Assert.InRange(Speed, -9, -7);
		Assert.Equal(0f, Game.Find<Light>("BrakeLeft").intensity);
	}

	[Fact]
	public void UpgradeLevelsMakeTheTruckFaster()
	{
		Driving(1);
		var standard = Speed;
		Driving(1, () => Level.SetCarLevel(0, 3));
		// Upgrade level 3 gives 1.3 times the standard speed after one second.
		Assert.Equal(standard * 1.3f, Speed, 3);
	}

	[Fact]
	public void TiltSteersScaledByTheSteeringOption()
	{
		var game = Driving(1);
		game.Do("tilt 0.8");
		// Steering is the tilt times the steering option: 0.8 × 0.5 = 0.4 by default, 0.8 × 1 =
		// 0.8 at option 1, and a tilt of -3 is clamped to -1.
		Assert.Equal(0.4f, Game.Truck.steerInput, 3);
		game = Driving(1, () => Level.SetOptions(1));
		game.Do("tilt 0.8", "wait 1");
		Assert.Equal(0.8f, Game.Truck.steerInput, 3);
		Assert.InRange(Game.Truck.transform.eulerAngles.y, 10, 30);
		game.Do("tilt -3");
		Assert.Equal(-1f, Game.Truck.steerInput);
	}

	[Fact]
	public void CameraButtonSwitchesTheViewsInTurnAndEachFollowsTheTruck()
	{
		var game = Driving(1);
		foreach (var view in new[] { "CamFixTo", "CamSmoothLookAt", "CamSmoothLookAtFromPos", "CamSmoothFollow" })
		{
			// (740, 60) lies in the Camera button at (690, 10, 100x100). Each tap moves on to the
			// next view in this order, and the fixed view sits at the truck's DriverFront point.
			game.Do("tap 740 60");
			var camera = Assert.Single(game.Shown("camera Main Camera"));
			Assert.EndsWith(" view " + view, camera);
			if (view == "CamFixTo")
				Assert.Equal(Game.Truck.GetComponent<CarCameras>().DriverFront.position, Game.Find<Camera>("Main Camera").transform.position);
		}
	}

	[Fact]
	public void ReplaceRightsARolledTruckKeepingItsHeading()
	{
		var game = Driving(1);
		// Rolls the truck onto its roof (z 170) while it faces a yaw of 40.
		Game.Truck.transform.eulerAngles = new Vector3(0, 40, 170);
		// (740, 160) is the Replace button at (690, 110). It clears the roll and keeps the 40 yaw.
		game.Do("tap 740 160");
		var angles = Game.Truck.transform.eulerAngles;
		Assert.Equal(40, angles.y, 1);
		Assert.Equal(0, angles.z, 1);
	}

	[Fact]
	public void FirstRaceCountsUpAndTheCupStepsDownAsTheLimitsPass()
	{
		var game = Game.Race(3);
		// Without a medal the clock counts up. At 60.5 seconds of racing the HUD shows 01:00 and
		// gold, at 61.5 silver, at 76.5 bronze, and at 91.5 the cup slides off to x -400.
		game.Do("wait 4", "wait 60.5");
		Assert.Single(game.Shown("hud Cup (-10, 37, 128x128) texture gold cup"));
		Assert.Single(game.Shown("text Timer Text \"01:00\""));
		game.Do("wait 1");
		Assert.Single(game.Shown("hud Cup (-10, 37, 128x128) texture silver cup"));
		game.Do("wait 15");
		Assert.Single(game.Shown("hud Cup (-10, 37, 128x128) texture bronze cup"));
		game.Do("wait 15");
		Assert.Single(game.Shown("hud Cup (-400, 37, 128x128) texture bronze cup"));
		Assert.Single(game.Shown("text Timer Text \"01:31\""));
	}

	[Fact]
	public void RepeatRaceCountsDownFromGoldHurriesAtThirtyAndIsLostAtZero()
	{
		// With a medal the clock counts down from the 60-second gold limit, so 0.5 seconds in it
		// shows 00:59.
		var game = Game.Race(2, 0, () => TrackMedals.SetMedalForTrack(2, 0));
		game.Do("wait 4", "wait 0.5");
		Assert.Single(game.Shown("text Timer Text \"00:59\""));
		game.Do("wait 28");
		Assert.False(Game.Find<AudioSource>("HurryUp").isPlaying);
		game.Do("wait 1.5");
		// The hurry-up sound starts between 31.5 and 30 seconds left, and it plays only once.
		Assert.True(Game.Find<AudioSource>("HurryUp").isPlaying);
		game.Do("wait 30");
		Assert.Equal(1, Game.Find<AudioSource>("HurryUp").plays);
		// At zero, time stops, the race is marked finished, the engine sound stops and the loss
		// screen shows. Retry brings back time scale 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Find<Timer>("Main").finished);
		Assert.False(Game.Truck.audio.isPlaying);
		Assert.Single(game.Shown("label (300, 101.5, 200x60) \"You Lost!\""));
		Assert.Contains("scene 1 (proba) loaded", game.Tap("\"Retry\""));
		Assert.Equal(1f, Time.timeScale);
		game.Do("wait 64");
		Assert.Contains("scene 0 (menu) loaded", game.Tap("\"Main Menu\""));
	}

	[Fact]
	public void PauseStopsTimeAndItsMenuResumesRestartsOrLeaves()
	{
		var game = Driving(1);
		// (60, 60) is the Pause button. At time scale 0 the truck stays in place and the HUD is
		// hidden.
		game.Do("tap 60 60");
		var position = Game.Truck.transform.position;
		game.Do("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(position.z, Game.Truck.transform.position.z, 1);
		var screen = game.Screen();
		Assert.Contains("box (300.5, 108.3, 200x40) \"Pause\"", screen);
		Assert.DoesNotContain(screen, line => line.StartsWith("hud"));
		game.Tap("\"Resume\"");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains(game.Screen(), line => line.StartsWith("hud Accelerate"));
		game.Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		// Restart and Main Menu both set time scale back to 1 while loading their scenes.
		Assert.Contains("scene 1 (proba) loaded", game.Tap("\"Restart\""));
		Assert.Equal(1f, Time.timeScale);
		game.Do("wait 0.1", "key Escape");
		Assert.Contains("scene 0 (menu) loaded", game.Tap("\"Main Menu\""));
		Assert.Equal(1f, Time.timeScale);
	}

	// Finishes a first race on track 5 after the given seconds of racing; the result screen stays.
	static Game Finish(float seconds)
	{
		var game = Game.Race(5);
		game.Do("wait 4", $"wait {seconds}", "trigger Finish");
		Assert.Equal(0f, Time.timeScale);
		return game;
	}

	[Fact]
	public void FirstFinishEarnsTheMedalPrizeTopTimeAndNextTrackShownOnTheMap()
	{
		var game = Finish(59.5f);
		Assert.False(Game.Truck.audio.isPlaying);
		var screen = game.Screen();
		Assert.Contains("texture (370, 101.5, 60x60) texture gold cup", screen);
		Assert.Contains("label (250, 163.5, 300x45) \"Your Time: 0:59\"", screen);
		Assert.Contains("label (250, 218, 300x45) \"You won: 5000$\"", screen);
		// 59.5 seconds is inside the 60-second gold limit. The results are medal 2, a top time of
		// 59 whole seconds, map 6 unlocked, and 5000 added to the 5000 held.
		Assert.Equal((2, 59, 1, 10000), (TrackMedals.GetMedalForTrack(5), TrackTimes.GetTopTimeOnTrack(5), Level.GetUnlockedMap(6), Level.GetMoney()));
		game.Tap("\"Main Menu\"");
		game.Do("wait 0.1");
		game.Tap("style Play");
		game.Do("drag -6000 0");
		game.Tap("\"ROMANIA\"");
		var map = game.Screen();
		// The Romania region shows track 5's gold cup and time, with track 6 open next to it.
		Assert.Contains("texture (10, 160, 50x50) texture gold cup", map);
		Assert.Contains("label (10, 300, 80x30) \"0:59\"", map);
		Assert.Contains("button (210, 160, 180x180) style ButtonNoBg texture track 6", map);
		Assert.Contains("texture (410, 160, 180x180) texture locked", map);
	}

	/// <summary>
	/// 74.5 seconds falls between the 60 and 75 limits, so silver (1) pays 3500. 89.5 seconds is
	/// under 90, so bronze (0) pays 2000.
	/// </summary>
	[Theory]
	[InlineData(74.5f, 1, 3500)]
	[InlineData(89.5f, 0, 2000)]
	public void FirstFinishMedalFollowsTheLimits(float seconds, int medal, int prize)
	{
		Finish(seconds);
		Assert.Equal((medal, 5000 + prize, 1), (TrackMedals.GetMedalForTrack(5), Level.GetMoney(), Level.GetUnlockedMap(6)));
	}

	[Fact]
	public void FirstFinishSlowerThanBronzeIsLostAndPaysNothing()
	{
		var game = Finish(90.5f);
		var screen = game.Screen();
		Assert.Contains("label (300, 101.5, 200x60) \"You Lost!\"", screen);
		Assert.Contains("label (250, 218, 300x45) \"You won: 0$\"", screen);
		// Past the 90-second bronze limit the medal stays -1, nothing is paid and map 6 stays
		// locked, but 90 is still kept as the top time.
		Assert.Equal((-1, 5000, 0, 90), (TrackMedals.GetMedalForTrack(5), Level.GetMoney(), Level.GetUnlockedMap(6), TrackTimes.GetTopTimeOnTrack(5)));
		Assert.Contains("scene 1 (proba) loaded", game.Tap("\"Retry\""));
	}

	[Fact]
	public void RepeatWinPaysFiveThousandAndKeepsTheNextTrackAsItWas()
	{
		var game = Game.Race(5, 0, () => TrackMedals.SetMedalForTrack(5, 0));
		game.Do("wait 4", "wait 40", "trigger Finish");
		Assert.Single(game.Shown("\"You Won!\""));
		Assert.Single(game.Shown("\"You won: 5000$\""));
		// A repeat win under gold raises the bronze medal to 2 and pays 5000, but it does not
		// unlock map 6.
		Assert.Equal((2, 10000, 0), (TrackMedals.GetMedalForTrack(5), Level.GetMoney(), Level.GetUnlockedMap(6)));
	}

	[Fact]
	public void FinishBeforeGreenDoesNotEndTheRace()
	{
		var game = Game.Race(5);
		game.Do("wait 2", "trigger Finish");
		// Before green, the finish trigger neither stops time nor enables WinFail.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Find<WinFail>("Main").enabled);
	}

	[Fact]
	public void MoveTrackPiecesTakeTurns()
	{
		var piece1 = new GameObject("piece1");
		var piece2 = new GameObject("piece2");
		// piece2 starts one piece length (277.3958) behind piece1 along x.
		piece2.transform.position = new Vector3(-277.3958f, 0, 0);
		var trigger = new GameObject("track trigger");
		var move = trigger.AddComponent<MoveTrack>();
		(move.piece1, move.piece2) = (piece1, piece2);
		trigger.SendMessage("OnTriggerEnter", null);
		// Each time the trigger is entered, the two pieces take turns, piece1 first and then
		// piece2. The piece whose turn it is moves back by 277.3958, and the trigger moves back by
		// half that, 138.6979.
		Assert.Equal((-277.3958f, -277.3958f, -138.6979f), (piece1.transform.position.x, piece2.transform.position.x, trigger.transform.position.x));
		trigger.SendMessage("OnTriggerEnter", null);
		Assert.Equal((-277.3958f, -554.7916f, -277.3958f), (piece1.transform.position.x, piece2.transform.position.x, trigger.transform.position.x));
		trigger.SendMessage("OnTriggerEnter", null);
		Assert.Equal(-554.7916f, piece1.transform.position.x);
	}
}
