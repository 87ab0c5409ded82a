/*
 * Tests for the main menu: the shown best score and play count, the sound and music toggles kept
 * across a restart, pausing a run, and which music and one-shot sounds a run plays. ValueAfter
 * reads a menu value by its position in the drawn controls, and Enables counts how often an object
 * is switched back on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// The value label is drawn right after its title, so this relies on the order of
	/// Host.Controls.
	/// </summary>
	private string ValueAfter(string label)
	{
		GuiControl title = Find(Text(label), "label");
		int at = Host.Controls.IndexOf(title);
		return Host.Controls[at + 1].Text;
	}

	[Fact]
	public void MainMenuShowsScoresAndATapStartsARun()
	{
		ToMenu();
		Assert.True(Shows(Text("BestScore")));
		Assert.True(Shows(Text("TimesPlayed")));
		// A tap in the middle of the menu starts a run; the first run shows the help message,
		// message 500, before play begins.
		Host.Tap(384, 500);
		Host.Step(60);
		Assert.Equal(500, game.messOn);
		Assert.True(Shows(Text("NormalGameHelp")));
		Press(Text("Ok"));
		Host.Step(120);
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		Assert.NotEmpty(game.obstacleList);
	}

	[Fact]
	public void TogglesBestScoreAndTimesPlayedLastAcrossARestart()
	{
		// A fresh prefs file starts with sound, music and ads on, no coins, vehicle 0 selected and
		// only vehicle 0 owned.
		Assert.Equal(new int[] { 1, 1, 1, 0, 0 }, new int[] { game.soundIsOn, game.musicIsOn, game.adsIsOn, game.coins, game.selectedVehicle });
		Assert.Equal("0", game.purchasedVehicles);
		StartRun();
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 3000);
		int best = game.score + game.bonusScore;
		Assert.True(best > 0);
		Host.Step(120);
		Press(Text("Menu"), "label");
		WaitForMenu();
		// Both toggles are switched off here and must still be off after the restart.
		Press("imageSound");
		Host.Step();
		Press("imageMusic");
		Start();
		ToMenu();
		Assert.NotNull(Find("imageNoSound"));
		Assert.NotNull(Find("imageNoMusic"));
		Assert.Equal(best.ToString(), ValueAfter("BestScore"));
		Assert.Equal("1", ValueAfter("TimesPlayed"));
		AudioSource menuMusic = scene.musicScript.musicMenu.GetComponent<AudioSource>();
		Assert.False(menuMusic.isPlaying);
		Press("imageNoMusic");
		Host.Step();
		Assert.True(menuMusic.isPlaying && !menuMusic.mute);
	}

	[Fact]
	public void PauseFreezesARunUntilOkAndShowsTheWelcomeOnTheMenu()
	{
		StartRun();
		Host.Pause();
		Host.Step();
		Host.Resume();
		// The world snapshot must not change over 120 paused frames, and must change once Ok
		// resumes play.
		string[] frozen = scene.WorldLines().ToArray();
		Host.Step(120);
		Assert.True(Shows(Text("Paused")));
		Assert.Equal(frozen, scene.WorldLines());
		Press(Text("Ok"));
		StepUntil(() => game.messOn == -1);
		Host.Step(30);
		Assert.NotEqual(frozen, scene.WorldLines());
		Assert.Equal(GAMEMODE.PLAYING_GAME, game.gameStatus);
		Start();
		ToMenu();
		// A pause and resume on the menu shows the welcome with Continue again instead of the tap
		// prompt.
		Host.Pause();
		Host.Resume();
		StepUntil(() => Find(Text("Continue")) != null);
		Assert.False(Shows(Text("TapHere")));
	}

	/// <summary>
	/// Counts OnEnable calls, so a test can see whether an object was switched off and on again.
	/// </summary>
	private class Enables : MonoBehaviour
	{
		public int count;

		void OnEnable()
		{
			count++;
		}
	}

	[Fact]
	public void ARunPlaysOneTrackAndSkidsOnlyWhileTheirFlagsAreOnAndGameOverKeepsTheMenuMusicPlaying()
	{
		StartRun();
		MusicScript music = scene.musicScript;
		GameObject[] tracks = { music.musicMenu, music.musicGame1, music.musicGame2, music.musicGame3 };
		List<AudioClip> oneShots = scene.gameAudioSource.GetComponent<AudioSource>().oneShots;
		Assert.Single(tracks, track => track.activeSelf);
		Assert.False(music.musicMenu.activeSelf);
		Host.Tap(384, 500);
		Host.Step(30);
		Assert.Contains(scene.soundScript.audioSkid, oneShots);
		StepUntil(() => game.gameStatus == GAMEMODE.FINISHED_GAME, 3000);
		Host.Step(120);
		Enables enables = music.musicMenu.AddComponent<Enables>();
		Host.Step();
		// After the component is added the count is 1; it is still 1 after going back to the menu,
		// so the menu music was never switched off and on again.
		Assert.Equal(1, enables.count);
		Press(Text("Menu"), "label");
		WaitForMenu();
		Assert.Equal(1, enables.count);
		Assert.True(music.musicMenu.GetComponent<AudioSource>().isPlaying);
		// With music and sound turned off, the next run plays no track and no one-shot sound, even
		// through a lane change.
		Press("imageMusic");
		Host.Step();
		Press("imageSound");
		Host.Step();
		oneShots.Clear();
		Host.Tap(384, 500);
		StepUntil(() => game.gameStatus == GAMEMODE.PLAYING_GAME);
		Host.Step(150);
		float lane = game.targetPlayerPos.x;
		Host.Tap(384, 500);
		Host.Step(30);
		Assert.NotEqual(lane, game.targetPlayerPos.x);
		Assert.DoesNotContain(tracks, track => track.activeSelf);
		Assert.Empty(oneShots);
	}
}
