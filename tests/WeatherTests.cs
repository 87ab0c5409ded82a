/*
 * Checks which game type and scene objects a run gets from the two arguments of Played, then
 * checks scoring and death in a zombie run. Sky reads the main camera's background colour so it
 * can be compared with the daylight colour.
 */
using UnityEngine;
using Xunit;

public class WeatherTests : RunScene
{
	/// <summary>
	/// This is the sky colour of a plain run: every normal run at counts 3 and 6 must match it
	/// exactly.
	/// </summary>
	private static readonly Color daylight = new Color(216f / 255f, 1f, 58f / 255f);

	private Color Sky
	{
		get { return scene.cameraMain.camera.backgroundColor; }
	}

	[Fact]
	public void TheRunRollsStormNightZombiesOrLightOnlyOnOddPlayCountsFromFive()
	{
		// With a first argument of 5, the second argument picks the type: 18 gives a storm, 2
		// gives headlights with the main light off, 14 gives zombies and 3 gives a normal run.
		Played(5, 18);
		Assert.Equal(GAMETYPE.STORMY, game.gameType);
		Assert.True(scene.storm.activeSelf);
		Played(5, 2);
		Assert.Equal(GAMETYPE.BONUS1, game.gameType);
		Assert.True(scene.carHeadlights.activeSelf);
		Assert.False(scene.mainLight.activeSelf);
		Assert.True(Shows(Text("BonusGame1Help")));
		Played(5, 14);
		Assert.Equal(GAMETYPE.BONUS3, game.gameType);
		Assert.True(Shows(Text("BonusGame3Help")));
		Played(5, 3);
		Assert.Equal(GAMETYPE.NORMAL, game.gameType);
		// A normal run at count 5 still has a non-daylight sky.
		Assert.NotEqual(daylight, Sky);
		// Counts 3 and 6 with the same second values all give plain daylight runs.
		foreach (int[] play in new int[][] { new int[] { 3, 18 }, new int[] { 3, 2 }, new int[] { 6, 14 }, new int[] { 6, 3 } })
		{
			Played(play[0], play[1]);
			Assert.Equal(GAMETYPE.NORMAL, game.gameType);
			Assert.False(scene.storm.activeSelf);
			Assert.False(scene.carHeadlights.activeSelf);
			Assert.Equal(daylight, Sky);
		}
	}

	[Fact]
	public void InAZombieRunAKillScoresABonusIsNoKillAndAKillerZombieCostsTheLife()
	{
		Played(5, 14);
		Ok();
		Assert.Equal(GAMETYPE.BONUS3, game.gameType);
		InLane(scene.gameModels.zombie3DArray[0]);
		// A zombie in the lane must raise the score to 1 within 60 steps.
		StepUntil(() => game.score == 1, 60);
		// A diamond at the player's target x raises only bonusScore. Sixty more steps then confirm
		// that the score stays 1 and play continues.
		Place(scene.gameModels.props3DArray[(int) PROP.DIAMOND], game.bonusList, game.targetPlayerPos.x, -25, 6);
		StepUntil(() => game.bonusScore == 1, 60);
		Host.Step(60);
		Assert.Equal(1, game.score);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		// Retagging a zombie as KILLERZOMBIE makes contact end the game instead of scoring.
		InLane(scene.gameModels.zombie3DArray[15]).tag = "KILLERZOMBIE";
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 60);
	}
}
