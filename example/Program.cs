/*
 * Parses --prefs and --seed, resets Host and applies them, builds the Scene, then runs commands
 * read from standard input one per line until input ends. Text from '#' on is ignored and blank
 * lines are skipped. Any line that Run rejects prints an error line. PlayerPrefs are saved when
 * input ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "game.prefs";
		int seed = 0;
		bool seeded = false;
		// An unknown argument, an option with no value after it, or a --seed value that is not an
		// invariant-culture integer prints usage and returns 2 before Host is touched.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length)
			{
				prefs = args[++i];
			}
			else if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out seed))
			{
				seeded = true;
				i++;
			}
			else
			{
				Console.Error.WriteLine("usage: Example [--prefs FILE] [--seed N] < commands");
				return 2;
			}
		}
		Host.Reset();
		Host.PrefsFile = prefs;
		if (seeded)
		{
			Host.Seed(seed);
		}
		Scene scene = Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// For example, "tap 10 20 # go" becomes "tap 10 20 " before trimming.
			int hash = line.IndexOf('#');
			if (hash >= 0)
			{
				line = line.Substring(0, hash);
			}
			line = line.TrimStart();
			if (line.Trim().Length == 0)
			{
				continue;
			}
			int space = line.IndexOfAny(new char[] { ' ', '\t' });
			string command = space < 0 ? line.TrimEnd() : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1);
			if (!Run(scene, command, rest))
			{
				Console.WriteLine("error: cannot run '" + line.TrimEnd() + "'");
			}
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// "type" takes its text raw. Every other command matches on its name joined to the count of
	/// parsed numbers, so "tap 5 6" selects "tap 2", while "tap 5" or "tap a b" returns false.
	/// </summary>
	private static bool Run(Scene scene, string command, string rest)
	{
		if (command == "type")
		{
			Host.Type(rest);
			return true;
		}
		float[] n = Numbers(rest);
		if (n == null)
		{
			return false;
		}
		switch (command + " " + n.Length)
		{
		case "frames 1":
			// A count such as 2.5 or -1 is rejected before the cast to int.
			if (n[0] < 0 || n[0] != Math.Floor(n[0]))
			{
				return false;
			}
			Host.Step((int) n[0]);
			return true;
		case "tap 2":
			Host.Tap(n[0], n[1]);
			return true;
		case "tap2 0":
			Host.TapTwoFingers();
			return true;
		case "swipe 4":
			Host.Swipe(n[0], n[1], n[2], n[3]);
			return true;
		case "screen 0":
			Print(scene.ScreenLines());
			return true;
		case "world 0":
			Print(scene.WorldLines());
			return true;
		case "offline 0":
			Host.Reachability = NetworkReachability.NotReachable;
			return true;
		case "online 0":
			Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			return true;
		case "pause 0":
			Host.Pause();
			return true;
		case "resume 0":
			Host.Resume();
			return true;
		}
		return false;
	}

	private static void Print(List<string> lines)
	{
		foreach (string line in lines)
		{
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// An empty rest gives an empty array, which matches the "name 0" cases. A single token that is
	/// not an invariant-culture float makes the whole result null.
	/// </summary>
	private static float[] Numbers(string text)
	{
		string[] parts = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
			{
				return null;
			}
		}
		return numbers;
	}
}
