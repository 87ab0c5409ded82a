/*
 * Drives Facebook login from LoginScript.loginStatusFB. When the status changes to START, it
 * initialises the SDK if needed, logs in and fetches profile details. When it changes to
 * PART_START, it only initialises and then sets PART_LOGGEDIN. Each callback first checks that the
 * status is still the one its step began under and otherwise drops the answer. Outcomes go back
 * through loginStatusFB, as FAIL or GOTDETAILS, and through the profile dictionary.
 */
using System.Collections.Generic;
using System.Text.Json;
using Facebook;
using UnityEngine;

public class FacebookScript : MonoBehaviour {

	private static readonly string[] PROFILE_FIELDS = { "email", "first_name", "last_name", "gender", "age_range_min", "age_range_max" };

	public LoginScript loginScript;

	public Dictionary<string, string> profile;
	public int numFriendsInvited;

	private LOGIN_FB startedStatus = LOGIN_FB.NONE;

	void Awake () {
		// Every profile field starts as an empty string, so the keys exist even when login fails
		// or the response leaves a field out.
		profile = new Dictionary<string, string>();
		foreach (string field in PROFILE_FIELDS) {
			profile[field] = string.Empty;
		}
	}

	void Update () {
		LOGIN_FB status = loginScript.loginStatusFB;
		// Only a change of status starts work, so each START or PART_START runs once until the
		// status moves away and back.
		if (status == startedStatus) {
			return;
		}
		startedStatus = status;
		if (status == LOGIN_FB.START) {
			initThen(status, login);
		} else if (status == LOGIN_FB.PART_START) {
			initThen(status, delegate { loginScript.loginStatusFB = LOGIN_FB.PART_LOGGEDIN; });
		}
	}

	void initThen (LOGIN_FB status, System.Action next) {
		if (FB.IsInitialized) {
			next();
			return;
		}
		FB.Init(delegate {
			if (loginScript.loginStatusFB != status) {
				return;
			}
			next();
		});
	}

	void login () {
		FB.Login("public_profile,email,user_friends", delegate(FBResult result) {
			if (loginScript.loginStatusFB != LOGIN_FB.START) {
				return;
			}
			if (!FB.IsLoggedIn) {
				loginScript.loginStatusFB = LOGIN_FB.FAIL;
				return;
			}
			FB.API("/me?fields=first_name,last_name,email,gender,age_range", HttpMethod.GET, gotDetails);
		});
	}

	void gotDetails (FBResult result) {
		if (loginScript.loginStatusFB != LOGIN_FB.START) {
			return;
		}
		if (!string.IsNullOrEmpty(result.Error)) {
			loginScript.loginStatusFB = LOGIN_FB.FAIL;
			return;
		}
		using (JsonDocument doc = JsonDocument.Parse(result.Text)) {
			JsonElement me = doc.RootElement;
			foreach (string field in new string[] { "email", "first_name", "last_name", "gender" }) {
				JsonElement value;
				if (me.TryGetProperty(field, out value)) {
					profile[field] = value.ToString();
				}
			}
			JsonElement ageRange;
			// age_range is a nested object. Its min and max are stored as text, and any missing
			// part keeps its earlier value.
			if (me.TryGetProperty("age_range", out ageRange)) {
				JsonElement age;
				if (ageRange.TryGetProperty("min", out age)) {
					profile["age_range_min"] = age.ToString();
				}
				if (ageRange.TryGetProperty("max", out age)) {
					profile["age_range_max"] = age.ToString();
				}
			}
		}
		loginScript.loginStatusFB = LOGIN_FB.GOTDETAILS;
	}

	public void requestFriendsPlayGame () {
		FB.AppRequest("Come and play the game with me!", null, null, null, null, string.Empty, string.Empty, delegate(FBResult result) {
			// The count is reset before any check, so an error, an empty answer or a reply without
			// a "to" property leaves it at 0.
			numFriendsInvited = 0;
			if (!string.IsNullOrEmpty(result.Error) || string.IsNullOrEmpty(result.Text)) {
				return;
			}
			using (JsonDocument doc = JsonDocument.Parse(result.Text)) {
				JsonElement to;
				if (doc.RootElement.TryGetProperty("to", out to)) {
					numFriendsInvited = to.GetArrayLength();
				}
			}
		});
	}
}
