/*
 * Tests for the parental gate, the in-app store, coin offers and the game services. A purchase
 * starts a gate in which three digit buttons must be pressed in the order shown; the store then
 * lists prices from the store fake, and the paid products add vehicles to the saved owned list or
 * turn ads off. Network loss and the fakes' call logs are used to check retries, failed consumes
 * and the order in which reports are sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using GooglePlayGames;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	private AgeGateScript gate { get { return scene.ageGateScript; } }

	/// <summary>
	/// Presses the gate's three digits in the order the gate shows them, one frame apart.
	/// </summary>
	private void PassGate()
	{
		Host.Step();
		foreach (int digit in new int[] { gate.buttonNo1, gate.buttonNo2, gate.buttonNo3 })
		{
			Press("[ " + digit + " ]");
			Host.Step();
		}
		Host.Step(60);
	}

	private void OpenStore()
	{
		Press("imageNoAds");
		PassGate();
	}

	private void Buy(int product)
	{
		// The product rows are the untitled buttons at x 0, taken top to bottom; the tap lands 300
		// pixels in from the left edge of the row.
		GuiControl[] buttons = Host.Controls.Where(c => c.Kind == "button" && c.Text == "" && c.Rect.x == 0).OrderBy(c => c.Rect.y).ToArray();
		Host.Tap(buttons[product].Rect.x + 300, buttons[product].Rect.y + buttons[product].Rect.height / 2);
	}

	private void CloseMessage()
	{
		Press(Text("Ok"));
		StepUntil(() => game.messOn == -1);
		Host.Step(10);
	}

	/// <summary>
	/// Sets the owned list, marks the product as paid, buys it, waits for the success message
	/// (message 1) and returns the owned list after it.
	/// </summary>
	private string Bought(string product, string owned)
	{
		CryptoPlayerPrefs.SetString("purchasedV", owned);
		GoogleIAB.MarkPaid(product);
		scene.inAppScript.makeInAppPurchase(product);
		StepUntil(() => game.messOn == 1);
		CloseMessage();
		return CryptoPlayerPrefs.GetString("purchasedV");
	}

	[Fact]
	public void ParentalGateStopsTheGameAndOpensTheStoreOnlyForItsDigitsInOrder()
	{
		ToMenu();
		Press("imagePurchase");
		Host.Step(130);
		Press("imageLeftArrow");
		Host.Tap(384, 650);
		Assert.NotNull(Find(gate.buttonNo1 + " " + gate.buttonNo2 + " " + gate.buttonNo3, "label"));
		// While the gate is up, one frame must leave the vehicle's rotation unchanged and the Home
		// button hidden.
		Vector3 turn = game.selectList[1].transform.eulerAngles;
		Host.Step();
		Assert.Equal(turn, game.selectList[1].transform.eulerAngles);
		Assert.Null(Find("imageHome"));
		// The digit pressed is 6 minus the sum of the three shown digits; this press must close
		// the gate without opening the store.
		Press("[ " + (6 - gate.buttonNo1 - gate.buttonNo2 - gate.buttonNo3) + " ]");
		Assert.False(gate.activeAgeGate);
		Host.Step();
		Assert.NotNull(Find("imageHome"));
		Host.Tap(384, 650);
		Press("  X  ");
		Assert.False(gate.activeAgeGate);
		Assert.Equal(-1, game.messOn);
		Host.Tap(384, 650);
		PassGate();
		Assert.False(gate.activeAgeGate);
		Assert.Equal(30, game.messOn);
		Assert.NotNull(Find(Text("IAP1"), "label"));
	}

	[Fact]
	public void TheGateFailsOnItsOwnDigitsOutOfOrderAndCancelsThePurchaseTap()
	{
		ToMenu();
		Press("imageNoAds");
		Host.Step();
		Press("[ " + gate.buttonNo1 + " ]");
		Host.Step();
		Press("[ " + gate.buttonNo3 + " ]");
		Assert.False(gate.activeAgeGate);
		Assert.Equal(-1, game.messOn);
		// A wrong order closes the gate, records purchaseTap 9 and reports the failed gate.
		Assert.Equal(9, game.purchaseTap);
		Assert.Equal("didPassAgeGate False", Chartboost.Calls.Last());
		Host.Step();
		OpenStore();
		Assert.Contains("didPassAgeGate True", Chartboost.Calls);
	}

	[Fact]
	public void StoreShowsPricesAndAPurchaseFailsUnpaidAndRemovesAdsOncePaid()
	{
		GoogleIAB.ListProduct("zkp1a", "$0.99");
		GoogleIAB.ListProduct("zkp2", "$1.99");
		GoogleIAB.ListProduct("zkp3", "$2.99");
		GoogleIAB.ListProduct("zkp4", "$3.99");
		ToMenu();
		StepUntil(() => scene.inAppScript.iapStatus == IAP_STATUS.GOT_IAPS);
		OpenStore();
		foreach (string price in new string[] { "$0.99", "$1.99", "$2.99", "$3.99" })
			Assert.NotNull(Find(price, "label"));
		Assert.Single(Host.Controls, c => c.Text == Text("PleaseWait"));
		// A tap at the top right closes the store and returns to the menu.
		Host.Tap(738, 30);
		Host.Step(10);
		Assert.Equal(-1, game.messOn);
		Assert.True(Shows(Text("TapHere")));
		OpenStore();
		Buy(0);
		Host.Step();
		// While the purchase runs, message 9 shows the wait text.
		Assert.Equal(9, game.messOn);
		Assert.True(Shows(Text("PleaseWait")));
		StepUntil(() => Shows(Text("PurchaseUnsuccessful")));
		Assert.Contains(KiiServer.Events, e => e.Type == "pressedIAP" && (string)e["which"] == "zkp1a");
		CloseMessage();
		GoogleIAB.MarkPaid("zkp4");
		OpenStore();
		Buy(3);
		StepUntil(() => Shows(Text("PurchaseSuccessful")));
		CloseMessage();
		Assert.Equal(0, game.adsIsOn);
		Assert.Equal(0, CryptoPlayerPrefs.GetInt("adsIsOn"));
		Assert.Null(Find("imageNoAds"));
	}

	[Fact]
	public void EachPaidProductUnlocksItsVehiclesWithoutAddingAnyTwice()
	{
		ToMenu();
		StepUntil(() => scene.inAppScript.iapStatus == IAP_STATUS.GOT_IAPS);
		// Products 5 to 17, since Range(5, 13) gives 13 numbers from 5.
		string packTwo = string.Join(",", Enumerable.Range(5, 13));
		// Each pack adds only the vehicles missing: "0,2" plus pack one gives "0,2,1,3,4", and
		// "0,17" plus zkp3 adds only 18.
		Assert.Equal("0,2,1,3,4", Bought("zkp1a", "0,2"));
		Assert.Equal("0," + packTwo, Bought("zkp2", "0"));
		Assert.Equal("0,17,18", Bought("zkp3", "0,17"));
		Assert.Equal(1, game.adsIsOn);
		// zkp5 adds pack one and pack two after 18 and also turns the ads off.
		Assert.Equal("0,18,1,2,3,4," + packTwo, Bought("zkp5", "0,18"));
		Assert.Equal(0, CryptoPlayerPrefs.GetInt("adsIsOn"));
	}

	[Fact]
	public void ACarnageRunOrNoAdsCostTheirCoinsAndTooFewCoinsSendToTheEarnScreen()
	{
		// Each row is a message number and its price; the coins are one short of the price or one
		// above it, so a purchase of 200 from 201 coins leaves 1.
		int[,] offers = { { 12, 200 }, { 499, 500 } };
		for (int i = 0; i < offers.GetLength(0); i++)
		{
			for (int enough = 0; enough < 2; enough++)
			{
				Start();
				ToMenu();
				int coins = offers[i, 1] - 1 + enough * 2;
				game.coins = coins;
				CryptoPlayerPrefs.SetInt("coins", coins);
				game.messOn = offers[i, 0];
				Host.Step(60);
				Assert.True(Shows(i == 0 ? Text("UnlocksIn") + " 600 " + Text("Plays") : Text("CoinsToRemoveAds")));
				Press(Text("Purchase"));
				Host.Step(60);
				Assert.Equal(enough == 1 ? 1 : coins, game.coins);
				Assert.Equal(game.coins, CryptoPlayerPrefs.GetInt("coins"));
				if (enough == 0)
					Assert.Equal(GAMEMODE.EARN, game.gameStatus);
				else if (i == 0)
					Assert.Equal(new object[] { GAMETYPE.BONUS2, 1 }, new object[] { game.gameType, CryptoPlayerPrefs.GetInt("bonus2IsOn") });
				else
					Assert.Equal(0, CryptoPlayerPrefs.GetInt("adsIsOn"));
			}
		}
	}

	[Fact]
	public void GameServicesSendOneReportAFrameScoreFirstThenTheAchievementsInOrder()
	{
		ToMenu();
		StepUntil(() => scene.gameCenterScript.gameCLoggedInStatus == GC_STATUS.LOGGED_IN);
		GameCenterScript services = scene.gameCenterScript;
		services.sendAchievement5(5);
		services.sendAchievement2();
		services.sendAchievement1();
		services.sendScore(42, GAMETYPE.NORMAL);
		services.sendScore(43, GAMETYPE.NORMAL);
		List<string> sent = new List<string>();
		for (int frame = 0; frame < 10; frame++)
		{
			Host.Step();
			// Keys from scores and achievements not seen before; at most one may arrive in each
			// frame.
			string[] arrived = PlayGamesPlatform.Scores.Keys.Concat(PlayGamesPlatform.Achievements.Keys).Except(sent).ToArray();
			Assert.True(arrived.Length <= 1, string.Join(", ", arrived));
			sent.AddRange(arrived);
		}
		Assert.Equal(new string[] { GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD, GameCenterScript.ACH_ZIGGYACHIEVEMENT1, GameCenterScript.ACH_ZIGGYACHIEVEMENT2, GameCenterScript.ACH_ZIGGYACHIEVEMENT5 }, sent);
		// The second score for the same board replaces the first, so only 43 is kept.
		Assert.Equal(new long[] { 43 }, PlayGamesPlatform.Scores[GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD]);
	}

	[Fact]
	public void AFailedInventoryIsAskedAgainFourTimesAndAPurchaseThatCannotBeConsumedUnlocksNothing()
	{
		scene.inAppScript.getInAppProducts();
		// With the network down, the first query and four retries give five queries, the status
		// stays NOTGOT_IAPS and prices show the wait text.
		Host.Reachability = NetworkReachability.NotReachable;
		Host.Step(20);
		Assert.Equal(5, GoogleIAB.Calls.Count(c => c.StartsWith("queryInventory")));
		Assert.Equal(IAP_STATUS.NOTGOT_IAPS, scene.inAppScript.iapStatus);
		Assert.Equal(Text("PleaseWait"), scene.inAppScript.getInAppProductPrice(0));
		Start();
		ToMenu();
		StepUntil(() => scene.inAppScript.iapStatus == IAP_STATUS.GOT_IAPS);
		GoogleIAB.MarkPaid("zkp1a");
		scene.inAppScript.makeInAppPurchase("zkp1a");
		// The network drops after the purchase, so consuming fails, the purchase is reported
		// unsuccessful and the owned list stays "0".
		Host.Reachability = NetworkReachability.NotReachable;
		StepUntil(() => Shows(Text("PurchaseUnsuccessful")));
		Assert.Contains("consumeProduct zkp1a", GoogleIAB.Calls);
		Assert.Equal("0", CryptoPlayerPrefs.GetString("purchasedV"));
	}

	[Fact]
	public void GameServicesButtonPrintsTheKeptLeaderboardsAndAchievements()
	{
		ToMenu();
		StepUntil(() => scene.gameCenterScript.gameCLoggedInStatus == GC_STATUS.LOGGED_IN);
		// Preset kept scores; the printed leaderboard shows the higher entry, 340.
		PlayGamesPlatform.Scores[GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD] = new List<long> { 120, 340 };
		PlayGamesPlatform.Achievements[GameCenterScript.ACH_ZIGGYACHIEVEMENT1] = 100;
		string printed = Printed(delegate {
			Press("imageGameCenter");
			Host.Step(60);
			Press(Text("Leaderboards"));
			Host.Step(10);
			Press("imageGameCenter");
			Host.Step(60);
			Press(Text("Achievements"));
		});
		Assert.Contains(GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD + " 340", printed);
		Assert.Contains(GameCenterScript.ACH_ZIGGYACHIEVEMENT1 + " 100", printed);
	}

	[Fact]
	public void NoAdsButtonOpensTheParentalGateAndThenTheStore()
	{
		ToMenu();
		Press("imageNoAds");
		Assert.NotNull(Find("Parental Permission Required", "window"));
		PassGate();
		Assert.Equal(30, game.messOn);
		Assert.NotNull(Find(Text("IAP4"), "label"));
	}
}
