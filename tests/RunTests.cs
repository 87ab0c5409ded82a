/*
 * Tests for a run itself: lane changes, braking, scoring, speed stages, lives, the ad after Retry
 * and the carnage bonus run. RunScene adds helpers that save prefs before a restart, place
 * obstacles and bonuses straight into the game's lists, and drive a simple autopilot that changes
 * lane when an obstacle is close ahead. Drive and Cruise fail with the score and lives when their
 * goal is not reached within the frames allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public abstract class RunScene : SceneTest
{
	/// <summary>
	/// Saving at once lets the next Start read the value.
	/// </summary>
	protected void Saved(string key, int value)
	{
		CryptoPlayerPrefs.SetInt(key, value);
		CryptoPlayerPrefs.Save();
	}

	/// <summary>
	/// Restarts with a preset play count and seeds the game before the tap that leaves the menu.
	/// </summary>
	protected void Played(int timesPlayed, int seed)
	{
		Saved("timesPlayed", timesPlayed);
		Start();
		ToMenu();
		Host.Seed(seed);
		Host.Tap(384, 500);
		Host.Step(60);
	}

	protected void Ok()
	{
		Press(Text("Ok"));
		// Play has begun only when the status is PLAYING_GAME and no message is open.
		StepUntil(() => game.gameStatus == GAMEMODE.PLAYING_GAME && game.messOn == -1);
	}

	protected GameObject Car
	{
		get { return game.player_modelObj.model; }
	}

	protected GameObject Place(GameObject prefab, List<GameObject> list, float x, float z, float y = 0)
	{
		// The object is made under the obstacles parent; setting parent keeps the world position,
		// so localPosition is set again to place it at x, y, z inside that parent.
		GameObject go = (GameObject) UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
		go.transform.parent = scene.obstacles.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(true);
		list.Add(go);
		return go;
	}

	protected GameObject InLane(GameObject prefab, float z = -25)
	{
		// Puts the object in the player's target lane; -25 is within the range ahead that Drive
		// watches.
		return Place(prefab, game.obstacleList, game.targetPlayerPos.x, z);
	}

	protected int Count(string texture)
	{
		return Host.Controls.Count(c => c.Kind == "texture" && c.Text == texture);
	}

	protected void Drive(Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			float lane = game.targetPlayerPos.x;
			// Obstacles between z -45 and -10 and less than 3.5 from the lane are close ahead, so
			// a tap changes lane; the first check skips destroyed objects.
			if (game.obstacleList.Any(o => o && o.transform.localPosition.z > -45 && o.transform.localPosition.z < -10 && Math.Abs(o.transform.localPosition.x - lane) < 3.5f))
				Host.Tap(384, 500);
			else
				Host.Step();
		}
		Assert.True(done(), "not reached: score " + game.score + ", lives " + game.lives);
	}

	protected void Cruise(int frames)
	{
		// Drives for a fixed number of frames from the current frame.
		int until = Host.FrameCount + frames;
		Drive(() => Host.FrameCount >= until);
	}
}

public class RunTests : RunScene
{
	[Fact]
	public void ARunChangesLanesBrakesScoresSpeedsUpAndEndsWithTheLastLife()
	{
		// Vehicle 13 starts with three hearts and three tyres.
		Saved("selectedVehicle", 13);
		Start();
		ToMenu();
		Host.Tap(384, 500);
		Host.Step(60);
		Assert.True(Shows(Text("NormalGameHelp")));
		Ok();
		Host.Step(5);
		Assert.Equal(3, Count("imageHeart"));
		Assert.Equal(3, Count("imageTyre"));
		Host.Tap(384, 500);
		Host.Step(60);
		Assert.True(Car.transform.localPosition.x < -4);
		// A two-finger tap brakes, uses one tyre and drops the speed below 0.2.
		Host.TapTwoFingers();
		Assert.Equal(2, Count("imageTyre"));
		Assert.True(game.playerSpeed < 0.2f);
		Assert.NotEmpty(game.obstacleList);
		Drive(() => game.score > 5 && game.playerSpeed > 0.45f && game.bonusScore > 0);
		Assert.Equal(3, game.lives);
		Assert.Equal(game.bonusScore, game.coins);
		// A diamond at z -0.01 and y -11 is removed after one frame, while one at z -40 stays in
		// the bonus list.
		GameObject sunk = Place(scene.gameModels.props3DArray[(int) PROP.DIAMOND], game.bonusList, -game.targetPlayerPos.x, -0.01f, -11);
		GameObject next = Place(scene.gameModels.props3DArray[(int) PROP.DIAMOND], game.bonusList, -game.targetPlayerPos.x, -40, 6);
		Host.Step();
		Assert.True(sunk == null);
		Assert.Contains(next, game.bonusList);
		Assert.NotNull(Find((game.score + game.bonusScore).ToString(), "label"));
		StepUntil(() => game.lives < 3, 1200);
		Host.Step();
		Assert.Equal(2, Count("imageHeart"));
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 3000);
		StepUntil(() => Shows(Text("Retry")));
		Host.Step(60);
		Assert.True(Shows(Text("BestScore")));
		Press(Text("Retry"), "label");
		Host.Step(5);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		Assert.Equal(-1, game.messOn);
	}

	[Fact]
	public void TheStageFollowsTheScoreAndSetsTheSpeedWithTheTyreBonus()
	{
		StartRun();
		// After the score passes each value and 330 frames of driving, the speed is 1.1 times that
		// stage's speed: past 30 it is 1.1 * 0.55 = 0.605.
		int[] scores = { 5, 30, 45, 150 };
		float[] speeds = { 0.45f, 0.55f, 0.6f, 1f };
		for (int i = 0; i < scores.Length; i++)
		{
			game.score = scores[i];
			Drive(() => game.score > scores[i]);
			Cruise(330);
			Assert.Equal(1.1f * speeds[i], game.playerSpeed, 3);
		}
		Saved("selectedVehicle", 1);
		Start();
		StartRun();
		Cruise(330);
		Assert.Equal(1.1f * 0.45f, game.playerSpeed, 3);
	}

	[Fact]
	public void AHitWithALifeLeftRemovesOnlyThatCarAndTheLastLifeWithTenCoinsStillEndsTheRun()
	{
		Saved("selectedVehicle", 13);
		Start();
		StartRun();
		// A car in the player's lane takes one life; only that car leaves the obstacle list.
		GameObject hit = InLane(scene.gameModels.vehiclesArray[1]);
		StepUntil(() => game.lives == 2, 200);
		Assert.True(hit == null);
		Assert.DoesNotContain(game.obstacleList, o => ReferenceEquals(o, hit));
		Assert.NotEmpty(game.obstacleList);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		// With no lives left a hit ends the run even with ten coins, and the coins stay at 10.
		game.lives = 0;
		game.coins = 10;
		InLane(scene.gameModels.vehiclesArray[1]);
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 200);
		Assert.Equal(0, game.lives);
		Assert.Equal(10, game.coins);
		Assert.Equal(game.score + game.bonusScore, CryptoPlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void RetryShowsAnAdOnlyWhileAdsAreOnAndTheRunWaitsAfterIt()
	{
		StartRun();
		int withAd = RetryAfterACrash();
		Assert.Single(Chartboost.Calls, "showInterstitial Default");
		game.adsIsOn = 0;
		int withoutAd = RetryAfterACrash();
		Assert.Single(Chartboost.Calls, "showInterstitial Default");
		// The run after an ad must stay still at least 25 frames longer than the run without one.
		Assert.True(withAd >= withoutAd + 25, withAd + " frames still with the ad, " + withoutAd + " without");
	}

	/// <summary>
	/// Counts the frames, up to 600, during which the first obstacle has not moved after Retry.
	/// </summary>
	private int RetryAfterACrash()
	{
		InLane(scene.gameModels.vehiclesArray[1]);
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME);
		StepUntil(() => Shows(Text("Retry")));
		Host.Step(60);
		Press(Text("Retry"), "label");
		Transform first = game.obstacleList[0].transform;
		float z = first.localPosition.z;
		int still = 0;
		for (; first.localPosition.z == z && still < 600; still++)
			Host.Step();
		return still;
	}

	[Fact]
	public void InTheCarnageRunCarsHitAreSparedAndACarMissedEndsTheRun()
	{
		// A play count of 600 unlocks the carnage run, opened here through message 12.
		Saved("timesPlayed", 600);
		Start();
		ToMenu();
		game.messOn = 12;
		StepUntil(() => Shows(Text("BonusGame2Help")));
		Ok();
		Assert.Equal(GAMETYPE.BONUS2, game.gameType);
		GameObject hit = InLane(scene.gameModels.vehiclesArray[1]);
		float other = -game.targetPlayerPos.x;
		GameObject[] pair = { Place(scene.gameModels.vehiclesArray[2], game.obstacleList, other, -45), Place(scene.gameModels.vehiclesArray[3], game.obstacleList, other, -45) };
		Place(scene.gameModels.props3DArray[(int) PROP.DIAMOND], game.bonusList, other, -45, 6);
		// The car hit is tagged PLAYERHIT and the run goes on; the pair in the other lane is
		// passed, which ends the run, and the diamond there is not taken, so the bonus stays 0.
		StepUntil(() => hit.transform.localPosition.z > 0, 200);
		Assert.Equal("PLAYERHIT", hit.tag);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 200);
		Assert.All(pair, car => Assert.NotEqual("PLAYERHIT", car.tag));
		Assert.True(pair[0].transform.localPosition.z > -1);
		Assert.Equal(0, game.bonusScore);
	}
}
