/*
 * Tests for the welcome gift and the vehicle screen: claiming spins the reels, the prize is saved,
 * and the saved gift time drives a two-hour countdown on later starts. SaveGiftTime writes that
 * time straight into the prefs so a test can move it into the past without waiting. The seed
 * passed to Start fixes what the reels give, so the prize and its amount repeat from run to run.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GiftTests : SceneTest
{
	private void ClaimAndSpin(int turns)
	{
		Press(Text("Claim"));
		Host.Step(40);
		// The spin buttons show the spins left, so one turn presses "Spin 3" and two turns press
		// "Spin 3" then "Spin 2".
		for (int turn = 3; turn > 3 - turns; turn--)
		{
			Press(Text("Spin") + " " + turn);
			Host.Step(60);
		}
	}

	private GuiControl Countdown()
	{
		// The countdown is the only button whose text has the form hh:mm:ss.
		return Host.Controls.FirstOrDefault(c => c.Kind == "button" && Regex.IsMatch(c.Text, "^[0-9]{2}:[0-9]{2}:[0-9]{2}$"));
	}

	private void SaveGiftTime(TimeSpan ago)
	{
		// The gift time is stored as the UTC time the given span ago, and Save persists it for the
		// next read.
		CryptoPlayerPrefs.SetString("dateTimeStr", (DateTime.UtcNow - ago).ToString());
		CryptoPlayerPrefs.Save();
	}

	[Fact]
	public void ClaimSpinsTheReelsSavesTheCoinsWonAndTheNextStartCountsDown()
	{
		Start(5);
		ToWelcome();
		ClaimAndSpin(2);
		Assert.Equal(16, game.messOn);
		// With seed 5 the two spins win a multiple of 25 coins between 25 and 225.
		Assert.InRange(game.coins, 25, 225);
		Assert.Equal(0, game.coins % 25);
		Assert.NotNull(Find(Text("WonCoins") + " " + game.coins));
		int won = game.coins;
		Press(Text("Continue"));
		StepUntil(() => Shows(Text("TapHere")));
		Start(5);
		ToWelcome();
		Assert.Equal(won, game.coins);
		Assert.Null(Find(Text("Claim")));
		// Just after a claim the next start shows a little under two hours left, so the countdown
		// begins with 01:59.
		Assert.StartsWith("01:59:", Countdown().Text);
	}

	[Fact]
	public void AVehicleWonIsOwnedOnceAndContinueShowsItOnTheVehicleScreen()
	{
		// Seed 17 wins vehicle 5 on both starts; deleting the gift time offers the claim again,
		// and the owned list must still hold 5 only once.
		for (int start = 0; start < 2; start++)
		{
			CryptoPlayerPrefs.DeleteKey("dateTimeStr");
			CryptoPlayerPrefs.Save();
			Start(17);
			ToWelcome();
			ClaimAndSpin(1);
			Assert.NotNull(Find(Text("WonCar")));
			Assert.Equal("0,5", CryptoPlayerPrefs.GetString("purchasedV"));
		}
		Press(Text("Continue"));
		Host.Step(60);
		Assert.Equal(GAMEMODE.PURCHASE_VEHICLE, game.gameStatus);
		Assert.Equal(5, game.selectedVehicle);
		Assert.Null(Find("imagePadlock", "texture"));
	}

	[Fact]
	public void TheWelcomeCountsTheGiftDownAndOffersItAgainAfterTwoHours()
	{
		ToMenu();
		// 30.3 minutes ago leaves 1 h 29 min 42 s of the two hours, so the countdown begins with
		// 01:29; the pause and resume make the game read the saved time again.
		SaveGiftTime(TimeSpan.FromMinutes(30.3));
		Host.Pause();
		Host.Resume();
		Host.Step(60);
		Assert.Equal(10, game.messOn);
		Assert.Null(Find(Text("Claim")));
		Assert.StartsWith("01:29:", Countdown().Text);
		// 121 minutes is past the two hours, so the next frame offers the claim and clears the
		// saved time to an empty string.
		SaveGiftTime(TimeSpan.FromMinutes(121));
		Host.Step();
		Assert.NotNull(Find(Text("Claim")));
		Assert.Equal("", CryptoPlayerPrefs.GetString("dateTimeStr"));
	}

	[Fact]
	public void VehicleScreenBrowsesTakesAnOwnedVehicleAndHomeKeepsIt()
	{
		ToMenu();
		CryptoPlayerPrefs.SetString("purchasedV", "0,2");
		Press("imagePurchase");
		Host.Step(130);
		Assert.NotNull(Find(Text("Strength"), "label"));
		Assert.NotNull(Find(Text("Speed"), "label"));
		Press("imageLeftArrow");
		Host.Step();
		Assert.Equal(1, game.selectedVehicle);
		Assert.Single(Host.Controls, c => c.Text == "imageHeart");
		Assert.Single(Host.Controls, c => c.Text == "imageTyre");
		// A tap in the middle of a vehicle that is not owned opens the parental gate instead of
		// selecting it; the X button closes the gate.
		Host.Tap(384, 650);
		Assert.True(scene.ageGateScript.activeAgeGate);
		Press("  X  ");
		// A left-to-right swipe moves from vehicle 1 to vehicle 2, which is owned, so the tap that
		// follows selects it and returns to the menu.
		Host.Swipe(200, 650, 600, 650);
		Assert.Equal(2, game.selectedVehicle);
		Host.Tap(384, 650);
		Host.Step(60);
		Assert.Equal(GAMEMODE.MAIN_MENU, game.gameStatus);
		Press("imagePurchase");
		Host.Step(130);
		Host.Swipe(600, 650, 200, 650);
		Assert.Equal(1, game.selectedVehicle);
		// Home after browsing back to vehicle 1 keeps the vehicle that was last taken, and a
		// restart keeps it too.
		Press("imageHome");
		Host.Step(60);
		Assert.Equal(GAMEMODE.MAIN_MENU, game.gameStatus);
		Assert.Equal(2, game.selectedVehicle);
		Start();
		Assert.Equal(2, game.selectedVehicle);
	}

	[Fact]
	public void OnlyAnExactSavedEntryOrTheAllVehiclesFlagOwnsAVehicle()
	{
		// An owned list of "0,11" owns vehicle 11 but not vehicle 1, so the whole entry must
		// match, not a substring; the all-vehicles flag then owns any vehicle after a restart.
		CryptoPlayerPrefs.SetString("purchasedV", "0,11");
		Assert.True(game.checkIfPurchased("11"));
		Assert.False(game.checkIfPurchased("1"));
		CryptoPlayerPrefs.SetInt("purchasedVehiclesAll", 1);
		CryptoPlayerPrefs.Save();
		Start();
		Assert.True(game.checkIfPurchased("1"));
	}
}
