/*
 * Issues the game's Chartboost cache and show calls and, only while enabled, turns the SDK
 * callbacks into public state. A dismissed interstitial sets adStatus to 30. A rewarded video
 * moves shownRVideo from 0, set when caching, to 2 when completed or to 3 when closed first.
 * Interstitials are shown only while gameLogic.adsIsOn is 1.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostGameScript : MonoBehaviour {

	private static readonly int AD_WAIT_FRAMES = 30;

	public GameLogic gameLogic;
	public AgeGateScript ageGateScript;

	public int adStatus;
	public int shownRVideo;

	public bool activeAgeGate {
		get { return ageGateScript.activeAgeGate; }
	}

	void OnEnable () {
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
	}

	void OnDisable () {
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
	}

	public void cacheAdd () {
		Chartboost.cacheInterstitial(CBLocation.Default);
	}

	public void showAdd () {
		if (gameLogic.adsIsOn == 1) {
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}

	public void cacheRVideo () {
		shownRVideo = 0;
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	void didDismissInterstitial (CBLocation location) {
		adStatus = AD_WAIT_FRAMES;
	}

	void didCompleteRewardedVideo (CBLocation location, int reward) {
		shownRVideo = 2;
	}

	void didCloseRewardedVideo (CBLocation location) {
		// A close that arrives after completion leaves the value at 2, so a finished video stays
		// marked as finished.
		if (shownRVideo != 2) {
			shownRVideo = 3;
		}
	}
}
