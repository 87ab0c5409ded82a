// Stand-in for Unity's Social API: Social forwards to the active platform (set by a platform's Activate), with the SocialPlatforms interfaces the game uses.
using System;

namespace UnityEngine
{
	public static class Social
	{
		static Social()
		{
			Host.Resetting += delegate { Active = null; };
		}

		public static UnityEngine.SocialPlatforms.ISocialPlatform Active { get; set; }

		public static UnityEngine.SocialPlatforms.ISocialPlatform localUser
		{
			get { return Active; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}

	public interface ISocialPlatform
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}
