/*
 * Tests for the end of a run and what follows it: each test starts a run, drives it until it ends,
 * then checks the drawn controls, the saved prefs, the reports sent to the game services and
 * analytics, sharing, and the ad on Retry. Crash is the shared wait: the run must reach
 * FINISHED_GAME, and the Retry label must appear, before any result is read. The service and prefs
 * fakes keep what the game sent, so asserts read them directly after the frames have run.
 */
using System;
using System.Linq;
using ChartboostSDK;
using GooglePlayGames;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class GameOverTests : SceneTest
{
	/// <summary>
	/// Waits up to 3000 frames for the run to end, then until the Retry label is drawn, then 60
	/// frames more so the game-over screen has finished appearing.
	/// </summary>
	private void Crash()
	{
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 3000);
		StepUntil(() => Find(Text("Retry"), "label") != null);
		Host.Step(60);
	}

	private bool Sent(string achievement)
	{
		return PlayGamesPlatform.Achievements.ContainsKey(achievement);
	}

	[Fact]
	public void GameOverShowsStarsAndScoresSavesThemSendsThemAndRetryShowsAnAd()
	{
		StartRun();
		game.score = 80;
		Crash();
		int total = game.score + game.bonusScore;
		// Integer division sets the expected number of gold stars: a total of 85 gives (85 - 30) /
		// 10 = 5.
		Assert.Equal((total - 30) / 10, Host.Controls.Count(c => c.Text == "imageGoldStar"));
		// The total is drawn as two labels; this is the first run, so the saved best asserted next
		// equals it.
		Assert.Equal(2, Host.Controls.Count(c => c.Kind == "label" && c.Text == total.ToString()));
		Assert.Equal(total, CryptoPlayerPrefs.GetInt("bestScore"));
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("timesPlayed"));
		// Reports reach the services over later frames, so the test waits for achievement 5 before
		// it checks the score and the other achievements.
		StepUntil(() => Sent(GameCenterScript.ACH_ZIGGYACHIEVEMENT5));
		Assert.Equal(new long[] { total }, PlayGamesPlatform.Scores[GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD]);
		Assert.True(Sent(GameCenterScript.ACH_ZIGGYACHIEVEMENT1));
		Assert.False(Sent(GameCenterScript.ACH_ZIGGYACHIEVEMENT2));
		// The third argument compares the stored progress to 10 to three decimal places.
		Assert.Equal(10, PlayGamesPlatform.Achievements[GameCenterScript.ACH_ZIGGYACHIEVEMENT5], 3);
		Assert.Contains(KiiServer.Events, e => e.Type == "gameOver" && (int) e["gameOverScore"] == total);
		string printed = Printed(() => Press(Text("Retry"), "label"));
		Assert.Contains("showInterstitial Default", Chartboost.Calls);
		Assert.Contains("interstitial ad shown", printed);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		// A second run and a return to the menu must raise the saved play count to 2.
		Crash();
		Press(Text("Menu"), "label");
		StepUntil(() => Shows(Text("TapHere")));
		Assert.Equal(2, CryptoPlayerPrefs.GetInt("timesPlayed"));
	}

	[Fact]
	public void ShareOnGameOverPrintsTheIntentAndOkAddsTenCoins()
	{
		StartRun();
		Crash();
		int coins = game.coins;
		string printed = Printed(() => Press(Text("Share"), "label"));
		Assert.Contains("startActivity action=android.intent.action.SEND", printed);
		Assert.Contains(Text("Scored") + " " + (game.score + game.bonusScore) + " " + Text("OnZiggyRoad"), printed);
		Host.Step(100);
		Assert.False(Shows(Text("YouEarnedACoin")));
		StepUntil(() => Shows(Text("YouEarnedACoin")), 40);
		Host.Step(60);
		Press(Text("Ok"));
		Assert.Equal(coins + 10, CryptoPlayerPrefs.GetInt("coins"));
		Assert.Equal(coins + 10, game.coins);
	}

	[Fact]
	public void GameOverKeepsTheLargerBestAndSendsEachAchievementOnlyPastItsThreshold()
	{
		string[] achievements = { GameCenterScript.ACH_ZIGGYACHIEVEMENT1, GameCenterScript.ACH_ZIGGYACHIEVEMENT2, GameCenterScript.ACH_ZIGGYACHIEVEMENT3, GameCenterScript.ACH_ZIGGYACHIEVEMENT4 };
		// Each preset best stays saved because the run's total is below it; achievement a is
		// expected exactly when a < i, so a best of 150 (i = 2) sends only achievements 1 and 2,
		// and 75 sends none.
		int[] bests = { 75, 100, 150, 200, 201 };
		StartRun();
		Crash();
		for (int i = 0; i < bests.Length; i++)
		{
			CryptoPlayerPrefs.SetInt("bestScore", bests[i]);
			// Clearing the sent achievements lets each pass check only the reports from its own
			// run.
			PlayGamesPlatform.Achievements.Clear();
			Press(Text("Retry"), "label");
			Crash();
			StepUntil(() => Sent(GameCenterScript.ACH_ZIGGYACHIEVEMENT5));
			Assert.Equal(bests[i], CryptoPlayerPrefs.GetInt("bestScore"));
			Assert.NotNull(Find(bests[i].ToString(), "label"));
			// The last leaderboard entry is the preset best, not the lower total of this run.
			Assert.Equal(bests[i], PlayGamesPlatform.Scores[GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD].Last());
			for (int a = 0; a < achievements.Length; a++)
				Assert.Equal(a < i, Sent(achievements[a]));
		}
	}

	[Fact]
	public void ScoresGoToTheLeaderboardOfTheRunsType()
	{
		ToMenu();
		GAMETYPE[] types = { GAMETYPE.STORMY, GAMETYPE.BONUS1, GAMETYPE.BONUS2, GAMETYPE.BONUS3 };
		string[] boards = { GameCenterScript.LEAD_ZIGGYMAINLEADERBOARD, GameCenterScript.LEAD_BONUS_GAME_NIGHT, GameCenterScript.LEAD_BONUS_GAME_CARNAGE, GameCenterScript.LEAD_BONUS_GAME_ZOMBIES };
		for (int i = 0; i < types.Length; i++)
		{
			scene.gameCenterScript.sendScore(10 + i, types[i]);
			// Five frames give the queued score time to reach the leaderboard before it is read.
			Host.Step(5);
			Assert.Equal(10 + i, PlayGamesPlatform.Scores[boards[i]].Last());
		}
	}
}
