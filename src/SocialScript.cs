/*
 * Starts a share of text plus a URL. On Android it launches an ACTION_SEND intent, on iOS it only
 * lays out GUI boxes describing why activity posting is unavailable, and on other platforms it
 * marks failure immediately. socialPostFinished carries the outcome: START when a share begins,
 * SHARE_OK two seconds after the Android intent is started, and SHARE_FAIL on other platforms.
 */
using UnityEngine;
using System.Collections;


// plugins Social for AND and iOS
// MUST SET UP BUNDLE IN PLUGIN MANAGER

public class SocialScript : MonoBehaviour {
	
	public SOCIAL_STATUS socialPostFinished=SOCIAL_STATUS.NONE;
	
	
	// Use this for initialization
	void Start () {
	}
	
	
	
	public void postToSocial(string text, string url, Texture2D picture) {

	if (Application.platform == RuntimePlatform.IPhonePlayer) {
		socialPostFinished=SOCIAL_STATUS.START;
		
		float s;
		// s maps the longer screen side to 960 units; for example, 1920x1080 gives s = 2 and a
		// scaled area ss of 960x540.
		if (Screen.width > Screen.height) {
			s = (float)Screen.width / 960.0f;
		} else {
			s = (float)Screen.height / 960.0f;
		}
	
		Vector2 ss;
		
		ss.x = (float) Screen.width / s;
		ss.y = (float) Screen.height / s;
		
		GUIUtility.ScaleAroundPivot(new Vector2(s, s), Vector2.zero);
	 	
	 	// The box is a fifth of the scaled width and a quarter of the height, sitting on the
	 	// bottom edge and shifted right by 1.2 box widths.
	 	float baseWidth = ss.x / 5.0f;
		float baseHeight = ss.y / 4.0f;
 
		float marginWidth = baseWidth / 5.0f;
 
		Rect rectActivity = new Rect(0, ss.y - baseHeight, baseWidth, baseHeight);
		rectActivity.x += (baseWidth + marginWidth);
						
		if (!iOS_PostToServices.CanPostToActivity())
		{
			// The message is picked by the returned activity state value; anything other than the
			// two checked values gets the plain "Unavailable" text.
			uint actStatus = (uint) iOS_PostToServices.GetActivityState();
			if (actStatus == 9999) {
				GUI.Box(rectActivity, "Activity\n(Unavailable)\n\n-> iOS Only");
			} else if (actStatus==1) {
				GUI.Box(rectActivity, "Activity\n(Unavailable)\n\n-> Lower iOS Version");
			} else {
				GUI.Box(rectActivity, "Activity\n(Unavailable)");
			}
		}
		return;
	}

	if (Application.platform == RuntimePlatform.Android) {
		socialPostFinished=SOCIAL_STATUS.START;
		androidShare(text, url, picture);
		return;
	}

		socialPostFinished=SOCIAL_STATUS.SHARE_FAIL;

	}
	
	
	public void onActivityResult() {
			
	}
	
	
	public void androidShare(string text, string url, Texture2D picture) {
		 AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		 AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		 intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		 AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		 intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		 intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Ziggy Road");
 
		 // The URL is appended directly to the text, so any separator has to be part of text.
		 intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text+url);
 		
 		 AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
 		 AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
  		 currentActivity.Call("startActivity", intentObject);
 		
 		// SHARE_OK comes after a fixed two-second wait, not from a result reported by the started
 		// activity.
 		StartCoroutine(doneSocial());
	}
	
	IEnumerator doneSocial() {
		yield return new WaitForSeconds(2.0f);
		socialPostFinished=SOCIAL_STATUS.SHARE_OK;
	}

}
