// Plain stand-in for the Google Play Games plug-in: a local player signs in, scores and achievement progress are kept in memory, and the UIs print what is kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		/// <summary>
		/// Reports live only in these static tables for the life of the process, emptied by
		/// Host.Reset, and never reach Google's servers.
		/// </summary>
		public static readonly Dictionary<string, List<long>> Scores = new Dictionary<string, List<long>>();
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

		bool signedIn;

		static PlayGamesPlatform()
		{
			Host.Resetting += delegate {
				Scores.Clear();
				Achievements.Clear();
			};
		}

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public bool authenticated
		{
			get { return signedIn; }
		}

		public void Authenticate(Action<bool> callback)
		{
			bool online = Host.Online;
			Host.Later(delegate {
				signedIn = signedIn || online;
				callback(online);
			});
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Report(callback, delegate {
				if (!Scores.ContainsKey(board))
					Scores[board] = new List<long>();
				Scores[board].Add(score);
			});
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Report(callback, delegate {
				double kept;
				if (!Achievements.TryGetValue(achievementID, out kept) || progress > kept)
					Achievements[achievementID] = progress;
			});
		}

		public void ShowAchievementsUI()
		{
			Print("achievements", Achievements.Select(a => a.Key + " " + a.Value.ToString(CultureInfo.InvariantCulture)));
		}

		public void ShowLeaderboardUI()
		{
			Print("leaderboards", Scores.Select(b => b.Key + " " + b.Value.Max()));
		}

		void Report(Action<bool> callback, Action keep)
		{
			bool sent = Host.Online && signedIn;
			Host.Later(delegate {
				if (sent)
					keep();
				callback(sent);
			});
		}

		static void Print(string what, IEnumerable<string> lines)
		{
			Console.WriteLine("Play Games " + what + ": " + (lines.Any() ? string.Join(", ", lines) : "none"));
		}
	}
}
