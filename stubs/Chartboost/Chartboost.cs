// Plain stand-in for the Chartboost ads SDK: records cache and show calls, prints a line when an ad is shown and raises its events on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString()
		{
			return "Default";
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;

		public static readonly List<string> Calls = new List<string>();

		static Chartboost()
		{
			Host.Resetting += delegate {
				Calls.Clear();
				didDismissInterstitial = null;
			};
		}

		/// <summary>
		/// Only records the call. The real Chartboost SDK fetches an ad in the background here and
		/// reports the result through its cache events.
		/// </summary>
		public static void cacheInterstitial(CBLocation location)
		{
			Calls.Add("cacheInterstitial " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Calls.Add("showInterstitial " + location);
			if (!Host.Online)
				return;
			Console.WriteLine("Chartboost: interstitial ad shown at " + location);
			Host.Later(delegate {
				if (didDismissInterstitial != null)
					didDismissInterstitial(location);
			});
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			Calls.Add("cacheRewardedVideo " + location);
		}

		public static void setShouldPauseClickForConfirmation(bool shouldPause)
		{
			Calls.Add("setShouldPauseClickForConfirmation " + shouldPause);
		}

		public static void didPassAgeGate(bool pass)
		{
			Calls.Add("didPassAgeGate " + pass);
		}
	}
}
