/*
 * Base class for the scene tests: each test gets its own prefs file, builds the scene on the
 * shared Host, and uses the helpers to find, read and tap the drawn controls and to step frames
 * until a state is reached. Start can be called again within a test to simulate a restart that
 * reads the same prefs file. StepUntil and Press fail with a listing of the screen so that a stuck
 * test shows what was drawn.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected Scene scene;
	/// <summary>
	/// A prefs file unique to each test; Dispose deletes it and the companion file with the .kii
	/// extension.
	/// </summary>
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	protected SceneTest()
	{
		Start();
	}

	protected void Start(int seed = 1)
	{
		// The Host is reset but the prefs file stays, so a second Start sees what was saved
		// before.
		Host.Reset();
		Host.PrefsFile = prefsFile;
		Host.Seed(seed);
		scene = Scene.Build();
		Host.Step(5);
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefsFile);
		File.Delete(prefsFile + ".kii");
	}

	protected GameLogic game { get { return scene.gameLogic; } }

	protected string Text(string key)
	{
		return scene.smartLanguages.getText("ZiggyRoad." + key);
	}

	protected GuiControl Find(string text, string kind = "button")
	{
		return Host.Controls.FirstOrDefault(c => c.Kind == kind && c.Text == text);
	}

	protected bool Shows(string text)
	{
		return Host.Controls.Any(c => c.Text != null && c.Text.Contains(text));
	}

	protected void Press(string text, string kind = "button")
	{
		GuiControl control = Find(text, kind);
		Assert.True(control != null, "no " + kind + " '" + text + "' in:\n" + string.Join("\n", scene.ScreenLines()));
		// Taps the centre of the control's rectangle.
		Host.Tap(control.Rect.x + control.Rect.width / 2, control.Rect.y + control.Rect.height / 2);
	}

	protected void StepUntil(Func<bool> done, int frames = 600)
	{
		for (int i = 0; i < frames && !done(); i++)
			Host.Step();
		Assert.True(done(), "not reached in " + frames + " frames:\n" + string.Join("\n", scene.ScreenLines()));
	}

	protected void ToWelcome()
	{
		// On a first start the language screen must be dismissed before the welcome appears.
		if (scene.smartLanguages.showLanguageScreen)
			Press(Text("Ok"));
		StepUntil(() => Find(Text("Continue")) != null);
		Host.Step(60);
	}

	protected void WaitForMenu()
	{
		StepUntil(() => Shows(Text("TapHere")));
		Host.Step(60);
	}

	protected void ToMenu()
	{
		ToWelcome();
		Press(Text("Continue"));
		WaitForMenu();
	}

	protected string Printed(Action action)
	{
		TextWriter stdout = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			// Console output is restored even when the action fails.
			Console.SetOut(stdout);
		}
		return printed.ToString();
	}

	protected void StartRun()
	{
		ToMenu();
		Host.Tap(384, 500);
		Host.Step(60);
		// The first run shows the help message, message 500, which must be dismissed before play.
		if (game.messOn == 500)
			Press(Text("Ok"));
		StepUntil(() => game.gameStatus == GAMEMODE.PLAYING_GAME && game.messOn == -1);
		Host.Step(10);
	}
}
