/*
 * Drives the truck garage through the simulated Game: browsing the trucks, buying them, tuning
 * them and leaving. Each test opens the garage through Garage, which saves the money before the
 * menu opens and then taps Play and Car. Purchases and upgrades are checked twice, on screen and
 * in the money, unlocks and levels that Level saves.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	// The garage, opened from the map with the given money.
	static Game Garage(int money)
	{
		var game = new Game();
		Level.SetMoney(money);
		// Waits out the main menu's three-second slide-in before tapping.
		game.Do("wait 3");
		game.Tap("style Play");
		game.Tap("style Car");
		return game;
	}

	[Fact]
	public void GarageBrowsesTheTrucksBuysOneAndSelectsIt()
	{
		var game = Garage(5000);
		var camera = Game.Find<Camera>("Garage Camera");
		var start = camera.transform.position;
		game.Do("wait 1");
		// One second after opening, the garage camera is enabled and has already moved.
		Assert.True(camera.enabled && camera.transform.position.x != start.x);
		Assert.Contains("label (20, 282, 256x30) \"Pejo\" style custom1", game.Screen());
		game.Tap("style Left");
		Assert.Single(game.Shown("\"Pejo\""));
		// Left at the first truck stays on Pejo. Eight Right taps end on Quadi and seven Left taps
		// return to Pejo, which fits eight trucks with no wrap-around.
		for (int i = 0; i < 8; i++)
			game.Tap("style Right");
		Assert.Single(game.Shown("\"Quadi\""));
		Assert.Single(game.Shown("\"Speed: 5\""));
		// Only the shown truck's model is spawned, and the previous one is removed.
		Assert.NotNull(GameObject.Find("Quadi(Clone)"));
		Assert.Null(GameObject.Find("Pejo(Clone)"));
		for (int i = 0; i < 7; i++)
			game.Tap("style Left");
		Assert.Single(game.Shown("label (635, 352, 165x50) \"$5000\""));
		game.Tap("style Buy");
		// Pejo costs exactly the 5000 held, which leaves 0.
		Assert.Equal((1, 0), (Level.GetCarUnlock(0), Level.GetMoney()));
		Assert.Single(game.Shown("\"Unlocked\""));
		game.Tap("style Accept");
		Assert.Equal(0, Level.GetCar());
		Assert.True(Game.On<MapChooser>() && !camera.enabled);
	}

	[Fact]
	public void TuningTurnsTheCameraAndSellsTheTiersInOrder()
	{
		var game = Garage(5000);
		Level.SetCarUnlock(0, 1);
		game.Do("wait 0.02");
		game.Tap("style Tuning");
		game.Do("wait 2");
		// Tuning swings the garage camera to about 90 degrees of yaw.
		Assert.InRange(Game.Find<Camera>("Garage Camera").transform.eulerAngles.y, 85, 95);
		var screen = game.Screen();
		Assert.Contains("button (266, 282, 40x40) style ButtonNoBG texture upgrade 1", screen);
		Assert.Contains("texture (266, 322, 40x40) texture upgrade lock", screen);
		Assert.Contains("texture (266, 362, 40x40) texture upgrade lock", screen);
		game.Tap("texture upgrade 1");
		// The first tier costs 2000 (5000 down to 3000). The second tier opens only after the
		// first is bought, and it costs more than the 3000 that is left.
		Assert.Equal((1, 3000), (Level.GetCarLevel(0), Level.GetMoney()));
		screen = game.Screen();
		Assert.Contains("texture (266, 282, 40x40) texture upgrade active", screen);
		Assert.Contains("button (266, 322, 40x40) style ButtonNoBG texture upgrade 2", screen);
		Assert.Contains("label (20, 312, 50x30) \"Handling: 3\" style custom1", screen);
		game.Tap("texture upgrade 2");
		Assert.Equal((1, 3000), (Level.GetCarLevel(0), Level.GetMoney()));
		Assert.Single(game.Shown("\"Not enough money!\""));
		game.Tap("style Right");
		// Switching truck, or leaving and reopening the garage, drops the tuning panel.
		Assert.Empty(game.Shown("texture upgrade"));
		game.Tap("style Back");
		game.Tap("style Car");
		Assert.Empty(game.Shown("texture upgrade"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyOffersCoins()
	{
		var game = Garage(7999);
		game.Tap("style Right");
		game.Tap("style Buy");
		// The second truck costs more than 7999, so nothing is bought and nothing is charged.
		Assert.Equal((0, 7999), (Level.GetCarUnlock(1), Level.GetMoney()));
		Assert.Single(game.Shown("\"Not enough money!\""));
		game.Tap("\"Close\"");
		Assert.Empty(game.Shown("\"Not enough money!\""));
		game.Tap("style Buy");
		game.Tap("\"Get Coins\"");
		Assert.True(Game.On<GetPremium>() && !Game.On<TruckChooser>());
		Assert.False(Game.Find<Camera>("Garage Camera").enabled);
	}

	[Fact]
	public void TrucksFiveToEightWaitForHalfTheGame()
	{
		var game = Garage(100000);
		// Four Right taps reach the fifth truck (index 4).
		for (int i = 0; i < 4; i++)
			game.Tap("style Right");
		game.Tap("style Buy");
		Assert.Equal((0, 100000), (Level.GetCarUnlock(4), Level.GetMoney()));
		Assert.Single(game.Shown("\"You have to complete over 50% of the game!\""));
		game.Tap("style Deny");
		Assert.Empty(game.Shown("50%"));
		for (int track = 1; track <= 12; track++)
			TrackMedals.SetMedalForTrack(track, 0);
		game.Tap("style Buy");
		// Twelve medals give the 50% progress shown in GameStateTests, which is enough here. The
		// fifth truck costs 20000 (100000 down to 80000).
		Assert.Equal((1, 80000), (Level.GetCarUnlock(4), Level.GetMoney()));
	}

	[Fact]
	public void BackPutsTheSavedTruckBack()
	{
		var game = Garage(5000);
		Level.SetCarUnlock(2, 1);
		Level.SetCar(2);
		// Back, then Car, reopens the garage so that it starts from the newly saved truck 2.
		game.Tap("style Back");
		game.Tap("style Car");
		game.Tap("style Right");
		Assert.Single(game.Shown("\"Csara\""));
		game.Tap("style Back");
		// Leaving without buying, by Back or by Escape, brings back the saved truck's model and
		// keeps the saved choice at 2.
		Assert.True(Game.On<MapChooser>() && Game.Find<Camera>("MainMenu Camera").enabled);
		Assert.NotNull(GameObject.Find("Bimer(Clone)"));
		game.Tap("style Car");
		game.Tap("style Left");
		game.Do("key Escape");
		Assert.True(Game.On<MapChooser>());
		Assert.Equal(2, Level.GetCar());
		Assert.NotNull(GameObject.Find("Bimer(Clone)"));
	}
}
