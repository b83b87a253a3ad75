/*
 * Runs the menu screens through the simulated Game: the main menu, options, the world map with its
 * region bubbles, the coin shop and top times. Screens are checked through the text lines that
 * game.Screen and game.Shown return, and through which script Game.On reports as active. Map gives
 * a player who owns truck 0 and stands on the map screen.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// The map screen of a player who owns the first truck.
	static Game Map()
	{
		var game = new Game();
		// Owning and selecting truck 0 keeps the map from asking the player to buy a first car.
		Level.SetCarUnlock(0, 1);
		Level.SetCar(0);
		game.Do("wait 3");
		game.Tap("style Play");
		return game;
	}

	[Fact]
	public void MainMenuStartsWithItsCameraDefaultsAndAdThenSlidesItsButtonsIn()
	{
		var game = new Game();
		Assert.True(Game.Find<Camera>("MainMenu Camera").enabled);
		Assert.False(Game.Find<Camera>("Garage Camera").enabled);
		Assert.Equal((5000, -1), (Level.GetMoney(), Level.GetCar()));
		// Before any wait the Play button sits at y 476.8, and after three seconds all four
		// buttons rest at y 400.
		Assert.Contains("button (60, 476.8, 80x80) style Play", game.Screen());
		game.Do("wait 3");
		var screen = game.Screen();
		Assert.Contains("texture (300, 20, 200x120) texture logo", screen);
		foreach (var button in new[] { "(60, 400, 80x80) style Play", "(260, 400, 80x80) style Options", "(460, 400, 80x80) style Rate", "(660, 400, 80x80) style Quit" })
			Assert.Contains("button " + button, screen);
		// A new install shows the ad banner.
		Assert.Contains(screen, line => line.StartsWith("ad banner"));
	}

	[Fact]
	public void MainMenuButtonsOpenTheMapOptionsStoreAndQuit()
	{
		var game = new Game();
		game.Do("wait 3");
		Assert.Contains("open url https://play.google.com/store/apps/details?id=com.example.worldrally", game.Tap("style Rate"));
		game.Tap("style Options");
		Assert.True(Game.On<Options>() && !Game.On<MainMenu>());
		game.Do("key Escape");
		game.Tap("style Play");
		Assert.True(Game.On<MapChooser>() && !Game.On<MainMenu>());
		game.Do("key Escape");
		Assert.Contains("quit", game.Tap("style Quit"));
		// Quit both reports quit and marks the session as quit.
		Assert.True(game.Session.Quit);
	}

	[Fact]
	public void BackKeyAsksInThePhonesLanguageBeforeQuitting()
	{
		var game = new Game();
		// A Romanian locale, which GetLang maps to rom, switches the language of the quit prompt.
		Environment.SetEnvironmentVariable("LANG", "ro_RO.UTF-8");
		game.Do("wait 3", "key Escape");
		Assert.Single(game.Shown("\"Esti sigur?\""));
		// Deny closes the prompt without quitting, and Escape opens it again.
		Assert.DoesNotContain("quit", game.Tap("style Deny"));
		Assert.Empty(game.Shown("sigur"));
		game.Do("key Escape");
		Assert.Contains("quit", game.Tap("style Accept"));
	}

	[Fact]
	public void OptionsKeepTheSteeringOnAcceptOnlyAndSaveTheSkill()
	{
		var game = new Game();
		game.Do("wait 3");
		game.Tap("style Options");
		game.Do("tap 480 215");
		// Only Accept stores the slider value that was tapped on the slider at (300, 200, 200x30).
		game.Tap("style Accept");
		Assert.Equal(0.91f, Level.GetOptions(), 3);
		game.Tap("style Options");
		// A later change closed with Back, or with Escape, is dropped, so the stored 0.91 stays.
		game.Do("tap 300 215");
		game.Tap("style Back");
		game.Tap("style Options");
		game.Do("tap 300 215", "key Escape");
		Assert.Equal(0.91f, Level.GetOptions(), 3);
		game.Tap("style Options");
		Assert.Contains("slider 0.91 (300, 200, 200x30)", game.Screen());
		// The difficulty buttons save at once: Professional is 1 and Amateur is 0.
		game.Tap("\"Professional\"");
		Assert.Equal(1, Level.GetDifficulty());
		game.Tap("\"Amateur\"");
		Assert.Equal(0, Level.GetDifficulty());
	}

	[Fact]
	public void MapWithoutATruckSendsThePlayerToTheGarage()
	{
		var game = new Game();
		game.Do("wait 3");
		game.Tap("style Play");
		Assert.Single(game.Shown("\"Swipe the map to find all the world locations\\nPlease buy your first car!\""));
		Assert.Empty(game.Shown("style Bubble"));
		// With no truck, the map shows no region bubbles, only this Car button, which opens the
		// garage.
		game.Tap("button (360, 240, 80x80) style Car");
		Assert.True(Game.On<TruckChooser>() && !Game.On<MapChooser>());
		Assert.True(Game.Find<Camera>("Garage Camera").enabled);
	}

	[Fact]
	public void MapRegionShowsOpenTracksWithMedalAndTimeAndLocksTheRest()
	{
		var game = Map();
		TrackMedals.SetMedalForTrack(1, 2);
		TrackTimes.SetTopTimeOnTrack(1, 75);
		Level.UnlockMap(2);
		// Six region bubbles show once a truck is owned.
		Assert.Equal(6, game.Shown("style Bubble").Count);
		// One track with a medal gives 4%, matching the 24-track percent in GameStateTests (1 of
		// 24 is 4.17).
		Assert.Single(game.Shown("label (200, 400, 400x80) \"Progress: 4%  Money: 5000$\""));
		game.Tap("style Bubble");
		var screen = game.Screen();
		Assert.Contains("label (20, 117, 256x30) \"USA\" style LeftText", screen);
		Assert.Contains("button (10, 160, 180x180) style ButtonNoBg texture track 1", screen);
		Assert.Contains("texture (10, 160, 50x50) texture gold cup", screen);
		// A top time of 75 seconds shows as 1:15, and an open track without a time shows 0:00.
		Assert.Contains("label (10, 300, 80x30) \"1:15\"", screen);
		Assert.Contains("button (210, 160, 180x180) style ButtonNoBg texture track 2", screen);
		Assert.Contains("label (210, 300, 80x30) \"0:00\"", screen);
		// The slots after the unlocked map 2 show the lock texture.
		Assert.Contains("texture (410, 160, 180x180) texture locked", screen);
		Assert.Contains("texture (610, 160, 180x180) texture locked", screen);
		game.Tap("style Deny");
		Assert.Empty(game.Shown("texture locked"));
	}

	[Fact]
	public void MapBarOpensTheShopAndGarageAndGoesBack()
	{
		var game = Map();
		game.Tap("style Money");
		Assert.True(Game.On<GetPremium>() && !Game.On<MapChooser>());
		game.Do("key Escape");
		game.Tap("style Car");
		Assert.True(Game.On<TruckChooser>() && !Game.On<MapChooser>());
		game.Tap("style Back");
		// Two Backs are needed: the first goes from the garage to the map, the second from the map
		// to the main menu.
		game.Tap("style Back");
		Assert.True(Game.On<MainMenu>() && !Game.On<MapChooser>());
		game.Tap("style Play");
		game.Do("key Escape");
		Assert.True(Game.On<MainMenu>() && !Game.On<MapChooser>());
	}

	[Fact]
	public void MapPansWithTheFingerWithinItsEdges()
	{
		var game = Map();
		Assert.Single(game.Shown("group (-400, -240, 2560x1280)"));
		game.Do("hold 400 240", "drag -100 0");
		// A 100-pixel drag moves the map by only 12 pixels.
		Assert.Single(game.Shown("group (-412, -240, 2560x1280)"));
		// Dragging stops the map between (0, 0) and (-1760, -800), which is 800 minus 2560 and 480
		// minus 1280 for the 800x480 screen that the HUD rectangles cover.
		game.Do("drag 100000 100000");
		Assert.Single(game.Shown("group (0, 0, 2560x1280)"));
		game.Do("drag -1000000 -1000000", "release");
		Assert.Single(game.Shown("group (-1760, -800, 2560x1280)"));
	}

	[Fact]
	public void ChoosingAnOpenTrackLoadsTheRace()
	{
		var game = Map();
		game.Tap("style Bubble");
		Assert.Contains("scene 1 (proba) loaded", game.Tap("texture track 1"));
		game.Do("wait 0.02");
		// Choosing track 1 loads the race scene and records 1 in Level.map.
		Assert.Equal(1, Level.map);
		Assert.NotNull(GameObject.Find("Map1(Clone)"));
	}

	[Fact]
	public void TopTimesGoBackToTheMap()
	{
		var game = Map();
		// TopTimes is shown by enabling its Scripts component by hand in place of MapChooser. Back
		// or Escape returns to the map.
		Game.Find<MapChooser>("Scripts").enabled = false;
		Game.Find<TopTimes>("Scripts").enabled = true;
		game.Do("wait 0.02");
		game.Tap("\"Back\"");
		Assert.True(Game.On<MapChooser>() && !Game.On<TopTimes>());
		Game.Find<MapChooser>("Scripts").enabled = false;
		Game.Find<TopTimes>("Scripts").enabled = true;
		game.Do("wait 0.02", "key Escape");
		Assert.True(Game.On<MapChooser>() && !Game.On<TopTimes>());
	}

	[Fact]
	public void ShopOffersThePacksButAnUnpaidPurchaseChangesNothing()
	{
		var game = Map();
		game.Tap("style Money");
		var screen = game.Screen();
		Assert.Contains("label (150, 90, 500x50) \"Remove ads and get coins!\"", screen);
		Assert.Contains("button (110, 160, 180x120) \"Gold\\n60000\"", screen);
		Assert.Contains("button (310, 160, 180x120) \"Silver\\n25000\"", screen);
		Assert.Contains("button (510, 160, 180x120) \"Bronze\\n10000\"", screen);
		Assert.Contains("label (150, 300, 500x60) \"For every purchase the ads will be removed on next restart!\"", screen);
		game.Tap("\"Gold");
		// Without a paid purchase, money stays at 5000 and the premium flag stays at 0.
		Assert.Equal((5000, 0), (Level.GetMoney(), Level.GetPremium()));
		game.Tap("style Back");
		Assert.True(Game.On<MapChooser>() && !Game.On<GetPremium>());
	}

	[Fact]
	public void PaidPurchaseAddsTheCoinsAndTheNextStartHasNoAds()
	{
		var game = Map();
		game.Tap("style Money");
		// Makes the next purchase go through as paid.
		IABAndroid.PayNextPurchase();
		game.Tap("\"Silver");
		// Silver adds 25000 (5000 up to 30000) and sets premium to 1, but the banner stays until a
		// restart.
		Assert.Equal((30000, 1), (Level.GetMoney(), Level.GetPremium()));
		Assert.Contains(game.Screen(), line => line.StartsWith("ad banner"));
		// A restart that keeps the saved prefs shows no banner and keeps the coins.
		game = new Game(newInstall: false);
		game.Do("wait 1");
		Assert.DoesNotContain(game.Screen(), line => line.StartsWith("ad banner"));
		Assert.Equal(30000, Level.GetMoney());
	}
}
