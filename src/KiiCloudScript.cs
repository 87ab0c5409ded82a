/*
 * Connects the game to Kii Cloud for login, a server-side message and analytics. Each frame,
 * Update checks device reachability and the login state held in loginScript, then starts a
 * Facebook-token login or a pseudo-user login. Once a user is logged in, it fetches one stored
 * object and caches its message in CryptoPlayerPrefs. A Facebook login fills the user record from
 * facebookScript.profile and sends gender and age events; a pseudo login reuses a saved access
 * token or registers a new pseudo user and saves its token. All event methods pass through
 * startEvent and uploadEvent, which share the internetOn and userLoggedIn flags.
 */
using UnityEngine;
using System;

// KII
using KiiCorp.Cloud.Analytics;

using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Messaging;

// PUSH
using KiiCorp.Cloud.Messaging.AndroidPushAdapter; 

// ENCODE
using ZKWCPP;


public class KiiCloudScript : MonoBehaviour
{
	public LoginScript loginScript;
	public GameLogic gameLogicScript;


	// KII
	public KiiBucket appBucket;
	/// <summary>
	/// Kii object built from a fixed URI in getAppBucket; refreshing it supplies the server
	/// message.
	/// </summary>
	public KiiObject objLevel;
	
	/// <summary>
	/// Message shown to the player: the cached value from CryptoPlayerPrefs, or a localized default
	/// until the server copy arrives.
	/// </summary>
	public string serverSavedFixedMessage;
	/// <summary>
	/// Set from device reachability only, by checkInternet and userCreatePseudo; startEvent reads
	/// it to drop analytics events while offline.
	/// </summary>
	public bool internetOn = false;
	/// <summary>
	/// Set true only inside login callbacks and cleared whenever the device becomes unreachable; it
	/// gates analytics and stops userLoginPseudo from logging in twice.
	/// </summary>
	public bool userLoggedIn = false;
	/// <summary>
	/// Makes Update call getAppBucket at most once per Start, even though userLoggedIn stays true
	/// on every later frame.
	/// </summary>
	bool serverMessageOnce = false;
	
	/// <summary>
	/// Display name last built by createUserFields: the normalized name for a pseudo user, or the
	/// first and last name for a Facebook user.
	/// </summary>
	public string kiiUsername;

	public FacebookScript facebookScript;


	/// <summary>
	/// Both flags are reset, so every scene start repeats the login flow and the server message
	/// fetch.
	/// </summary>
	void Start ()
	{
		serverMessageOnce = false;
		userLoggedIn = false;



		serverSavedFixedMessage = CryptoPlayerPrefs.GetString ("serverSavedFixedMessage");
		
		// With no cached message, the localized default is stored right away, so the next launch
		// finds a non-empty value even if the server fetch never succeeds.
		if (string.IsNullOrEmpty(serverSavedFixedMessage))
		{
			serverSavedFixedMessage = gameLogicScript.smartLanguages.getText("ZiggyRoad.ServerMessage");
			CryptoPlayerPrefs.SetString("serverSavedFixedMessage", serverSavedFixedMessage);
			CryptoPlayerPrefs.Save();
		}
	}
	

	void Update ()
	{
		// Runs before the login checks, so losing the network clears userLoggedIn on the same
		// frame.
		checkInternet();
		if (loginScript.loginStatus == LOGIN_STATUS.NOINTERNET)
			return;
		
		
		// The state is not changed here; userLoginKiiFacebook moves it to INIT_FB only once
		// FB.IsLoggedIn is true, so this retries every frame until Facebook login finishes.
		if (loginScript.loginStatusKII == LOGIN_KII.START_FB)
		{
			userLoginKiiFacebook();
		}
		
		if (loginScript.loginStatusKII == LOGIN_KII.START_PSE)
		{
			// Moved out of START_PSE before the call, so the pseudo login starts on one frame only
			// and not on every frame.
			loginScript.loginStatusKII = LOGIN_KII.INIT_PSE;
			userLoginPseudo();
		}
		
		
		if (userLoggedIn)
		{
			if (!serverMessageOnce)
			{
				serverMessageOnce = true;
				getAppBucket();
			}
		}
	}


	/// <summary>
	/// Also assigns appBucket, which getObjects queries, so that method depends on this one having
	/// run.
	/// </summary>
	public void getAppBucket()
	{
		appBucket = Kii.Bucket ("ZiggyRoad2");
		
		String kiiURI = "kiicloud://buckets/ZiggyKids/objects/dfa087a0-3cf2-11e5-9dc2-22000af943b9";
		
		Uri u = new Uri(kiiURI);
		
		objLevel = KiiObject.CreateByUri(u);

		// The refresh is only issued when the hard-coded object ID passes the SDK's format check.
		if (KiiCorp.Cloud.Storage.Utils.ValidateObjectID("dfa087a0-3cf2-11e5-9dc2-22000af943b9"))
		{
			// Asynchronous; on failure, the cached or default message stays in place.
			objLevel.Refresh(delegate(KiiObject refreshedObj, Exception e) {
				if (e != null) {
					// refresh failed.
					return;
				}
				
				
				// refresh succeeded.
				// the server message message from the kiiCLoud.
				serverSavedFixedMessage = (string) refreshedObj["serverMessage"];
				
				// Saving the server value lets the next Start show it before any network call.
				CryptoPlayerPrefs.SetString("serverSavedFixedMessage", serverSavedFixedMessage);
				CryptoPlayerPrefs.Save();
			});
		}
	}


	/// <summary>
	/// Reads only the OS reachability flag; no request is made. When unreachable, it drops the
	/// logged-in flag so analytics and userLoginPseudo treat the user as logged out.
	/// </summary>
	public void checkInternet ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			internetOn = false;
			userLoggedIn = false;
		}
		else
		{
			internetOn = true;
		}
	}


	/// <summary>
	/// Passes the Facebook access token to Kii; OnKiiLoginAttempted handles the result.
	/// </summary>
	void userLoginKiiFacebook ()
	{
		if (FB.IsLoggedIn)
		{
			loginScript.loginStatusKII = LOGIN_KII.INIT_FB;
			KiiUser.LoginWithFacebookToken(FB.AccessToken, OnKiiLoginAttempted);
		}
	}


	/// <summary>
	/// If the Kii Facebook login fails, setting START_PSE makes Update try a pseudo login on the
	/// next frame.
	/// </summary>
	void OnKiiLoginAttempted(KiiUser user, Exception e)
	{
		if (e != null) 
		{
			loginScript.loginStatusKII = LOGIN_KII.START_PSE;

			return;
		}
		
		// access token exists.
		// could register as a user.
		UserFields userFields = createUserFields (0);
		
		// The user counts as logged in whether or not the profile update succeeds; only success
		// sends the gender and age events.
		user.Update(userFields, delegate(KiiUser user2, Exception e1) {
			
			
			if (e1 != null) {
				
				// error
				// accessTokens still valid/valid user
				loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_ERR_FB;
				userLoggedIn = true;
				
				getAppBucket();
				
				return;
			} else
			{
				// success
				// accessTokens recreated/valid user
				loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_OK_FB;
				userLoggedIn = true;
				
				getAppBucket ();
				
				string profileGender = facebookScript.profile ["gender"];
				if (string.IsNullOrEmpty (profileGender)) {
				} else {
					
					if (profileGender != "unknown") {
						
						// A non-empty value other than "unknown" or "male" is counted as female.
						if (profileGender == "male")
							kiiEventMale ();
						else
							kiiEventFemale ();
					}
				}
				
				
				string profileAgeRange = facebookScript.profile ["age_range_min"];
				if (string.IsNullOrEmpty (profileAgeRange)) {
				} else {
					
					if (profileAgeRange != "unknown") {
						// For example, "16" sends the 0 to 17 event, "18" and "21" send the 18 to
						// 21 event, and "22" sends the 21 plus event. Only these three age events
						// are sent from here.
						int myProfileAgeRange = int.Parse (profileAgeRange);
						
						if (myProfileAgeRange < 18)
							kiiEventAge0to17 ();
						else if (myProfileAgeRange <= 21)
							kiiEventAge18to21 ()	;
						else
							kiiEventAge21Plus ();
					}
				}
				
			}
		});
	}
	
	
	/// <summary>
	/// Already logged in means no work. Otherwise it logs in with the saved token; with no token it
	/// hands off to userCreatePseudo, which registers a user, saves the token and calls back into
	/// this method.
	/// </summary>
	void userLoginPseudo ()
	{
		if (userLoggedIn)
			return;
		
		string accessTokenLoaded = CryptoPlayerPrefs.GetString("usertoken");
		if (!string.IsNullOrEmpty (accessTokenLoaded))
		{
			// tokens exists already
			KiiUser.LoginWithToken(accessTokenLoaded, delegate(KiiUser user, Exception e) {
				
				// A rejected token is blanked first, so userCreatePseudo sees an empty token and
				// registers a new pseudo user rather than calling back here with the same token.
				if (e != null) {
					// not valid any more have to re=create tokens
					CryptoPlayerPrefs.SetString("usertoken", string.Empty);
					CryptoPlayerPrefs.Save();
					
					userCreatePseudo();
					
					return;
				}
				// Set before the field update; a failed update below sets it false again.
				userLoggedIn = true;
				
				
				UserFields userFields = createUserFields(2);
				// Only pseudo users get their fields updated here; for any other current user the
				// status is left as it was.
				if(KiiUser.CurrentUser.IsPseudoUser)
				{
					KiiUser currentUser = KiiUser.CurrentUser;
					currentUser.Update(userFields, delegate(KiiUser user2, Exception e4) {
						
						if (e4 != null) {
							userLoggedIn = false;
							loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_ERR_PSE;
							
							return;
						}
						loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_OK_PSE;
						
						
					});
				}
				
				// Runs right after the token login, without waiting for the field update to
				// finish.
				getAppBucket();
			});
		}else
			userCreatePseudo();
	}
	
	
	// remove possibility of 2 pseudo users being created - just checking they have internet connection
	public void userCreatePseudo ()
	{
		// Checked again here because this is also reached from startEvent and from a failed token
		// login, not only from Update.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			internetOn = false;
			userLoggedIn = false;
			
			loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_ERR_PSE;
			
			return;
		}
		else
		{
			internetOn = true;
		}
		
		
		// An existing token skips registration and goes straight to the token login.
		string accessTokenLoaded = CryptoPlayerPrefs.GetString("usertoken", string.Empty);
		if (string.IsNullOrEmpty(accessTokenLoaded))
		{
			UserFields userFields = createUserFields(2);
			KiiUser.RegisterAsPseudoUser(userFields, delegate(KiiUser pseudoUser, Exception e) {
				
				if(e != null)
				{
                    loginScript.loginStatusKII = LOGIN_KII.LOGGEDIN_ERR_PSE;
					
					return;
				}

				// The new token is saved before userLoginPseudo, which reads it back and performs
				// the real login that sets userLoggedIn.
				CryptoPlayerPrefs.SetString("usertoken", KiiUser.AccessToken);
				CryptoPlayerPrefs.Save();
				
				userLoginPseudo();
			});
		}else
			userLoginPseudo();
	}
	
	
	/// <summary>
	/// Type 2 builds a pseudo-user record named by updateUsername. Any other value copies the
	/// non-empty Facebook profile fields. Both paths then add system language, device model, OS and
	/// local time.
	/// </summary>
	UserFields createUserFields (int type)
	{
		UserFields userFields = new UserFields ();
		
		string profileUserName = CryptoPlayerPrefs.GetString("userName", string.Empty);
		if (type == 2)
		{
			// Normalizes and saves the stored name, then reads it back, so the display name is the
			// normalized form.
			updateUsername(profileUserName);
			profileUserName = CryptoPlayerPrefs.GetString("userName", string.Empty);
			
			userFields.Displayname = profileUserName;
			kiiUsername = profileUserName;
		}else
		{
			string profileEmail = facebookScript.profile ["email"];
			
			if (string.IsNullOrEmpty (profileEmail)) {
			} else {
				userFields ["email"] = profileEmail;
			}
			
			// age
			string profileAgeRange = facebookScript.profile ["age_range_max"];
			if (string.IsNullOrEmpty (profileAgeRange)) {
			} else {
				userFields ["age_range_max"] = profileAgeRange;
			}
			
			// gender
			string profileGender = facebookScript.profile ["gender"];
			if (string.IsNullOrEmpty (profileGender)) {
			} else {
				userFields ["gender"] = profileGender;
			}
			
			
			
			
			string profileFirstName = facebookScript.profile ["first_name"];
			if (string.IsNullOrEmpty (profileFirstName)) {
			} else {
				userFields ["first_name"] = profileFirstName;
			}
			
			string profileLastName = facebookScript.profile ["last_name"];
			if (string.IsNullOrEmpty (profileLastName)) {
			} else {
				userFields ["last_name"] = profileLastName;
			}


			// The first name is normalized like a pseudo name. For example, first name "Al" and
			// last name "Smith" become "User Al", so the display name is "User Al Smith".
			updateUsername(profileFirstName);
			profileUserName = CryptoPlayerPrefs.GetString("userName", string.Empty);
			
			userFields.Displayname = profileUserName + " " + profileLastName;
			kiiUsername = userFields.Displayname;
		}
		
		// location
		string profileLocation = Application.systemLanguage.ToString ();
		if (string.IsNullOrEmpty (profileLocation)) {
		} else {
			userFields ["location"] = profileLocation;
		}
		
		// deviceModel
		string deviceModel = SystemInfo.deviceModel;
		if (string.IsNullOrEmpty (deviceModel)) {
		} else {
			userFields ["deviceModel"] = deviceModel;
		}
		
		string deviceOS = SystemInfo.operatingSystem;
		if (string.IsNullOrEmpty (deviceOS)) {
		} else {
			userFields ["operatingSystem"] = deviceOS;
		}
		
		// ldp = last DateTime played
		string ldp = System.DateTime.Now.ToString ();
		if (string.IsNullOrEmpty (ldp)) {
		} else {
			userFields ["lastLogin"] = ldp;
		}
		
		return userFields;		
	}
	
	
	/// <summary>
	/// Normalizes a name and saves it as "userName". An empty name or the localized placeholder
	/// becomes the device model. If that is empty or contains "&lt;unknown&gt;", the placeholder is
	/// used. Names shorter than 4 characters get a "User " prefix, e.g. "Bob" becomes "User Bob".
	/// Names longer than 49 characters are cut to 49.
	/// </summary>
	public void updateUsername (string user)
	{
		// if user is empty
    	if (string.IsNullOrEmpty (user) || user == gameLogicScript.smartLanguages.getText("ZiggyRoad.EnterName"))
            // set to device codename
			user = SystemInfo.deviceModel;

        // if still empty give default name
        if (string.IsNullOrEmpty (user) || user.Contains("<unknown>"))
            user = gameLogicScript.smartLanguages.getText("ZiggyRoad.EnterName");

        // if username is too small
		if (user.Length < 4)
			user = "User " + user;

        // if username is too large
		if (user.Length > 49)
			user = user.Substring (0, 49);

        // set username
		CryptoPlayerPrefs.SetString("userName", user);
		CryptoPlayerPrefs.Save();
	}

	#region ANALYTICS KII

	/// <summary>
	/// Every event method follows this pattern: startEvent may cancel it, then the event gets a
	/// name, a counter field of 1, the current user's display name if there is one, and is
	/// uploaded.
	/// </summary>
	public void kiiEventPlay ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedPlay");
		ev["buttonPlay"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname; 

		uploadEvent(ev);
	}
	
	public void kiiEventPlayBonus1 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedBonus1");
		ev["buttonBonus1"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventPlayBonus2 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedBonus2");
		ev["buttonBonus2"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventPlayBonus3 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedBonus3");
		ev["buttonBonus3"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventEarn ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedEarn");
		ev["buttonEarn"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventEarnPressedRVideo ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedEarnRVideo");
		ev["buttonEarnRVideo"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventEarnPressedRefer ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedEarnRefer");
		ev["buttonEarnRefer"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventEarnPressedShare ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedEarnShare");
		ev["buttonEarnShare"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventEarnPressedRate ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedEarnRate");
		ev["buttonEarnRate"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	/// <summary>
	/// Records which purchase item was pressed as a string field next to the click count.
	/// </summary>
	public void kiiEventIAP (string which)
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedIAP");
		
		ev["totalClicks"] = 1;
		ev["which"] = which;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventGift ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedGift");
		ev["buttonGift"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	/// <summary>
	/// The final score is sent as a number, so the service can aggregate it.
	/// </summary>
	public void kiiEventGameOver (int score)
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("gameOver");
		ev["gameOverScore"] = score;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		ev["buttonGameOver"] = 1;
		
		uploadEvent(ev);
	}
	
	public void kiiEventSelectedVehicle (int vehicle)
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("selectedVehicle");
		ev["selectedVehicleNo"] = vehicle;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		ev["buttonSelectedVehicle"] = 1;
		
		uploadEvent(ev);
	}
	
	public void kiiEventTestVehicle (int vehicle)
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("testVehicle");
		ev["testVehicleNo"] = vehicle;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		ev["buttonTestVehicle"] = 1;
		
		uploadEvent(ev);
	}
	
	public void kiiEventPressedShare ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("pressedShare");
		ev["buttonShare"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	
	public void kiiEventMale ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("loginMale");
		ev["buttonMale"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventFemale ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("loginFemale");
		ev["buttonFemale"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge0to17 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login0to17");
		ev["button0to17"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge18to21 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login18to21");
		ev["button18to21"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge21Plus ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login21Plus");
		ev["button21Plus"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge35to44 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login35to44");
		ev["button35to44"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge45to54 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login45to54");
		ev["button45to54"] = 1;

        if (KiiUser.CurrentUser != null)
            ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge55to64 ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login55to64");
		ev["button55to64"] = 1;

		if (KiiUser.CurrentUser != null)
			ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}
	
	public void kiiEventAge65Plus ()
	{
		if (startEvent())
		{
			return;
		}
		
		KiiEvent ev = KiiAnalytics.NewEvent("login65Plus");
		ev["button65Plus"] = 1;

		if (KiiUser.CurrentUser != null)
			ev["userName"] = KiiUser.CurrentUser.Displayname;

		uploadEvent(ev);
	}

	/// <summary>
	/// Returning true means skip the event. When offline it skips at once. When not logged in it
	/// starts userCreatePseudo, but userLoggedIn only becomes true inside a login callback, so the
	/// second check passes only if that callback has already run.
	/// </summary>
	bool startEvent ()
	{
		if (!internetOn)
			return true;
		
		if (!userLoggedIn)
			userCreatePseudo ();
		
		if (!userLoggedIn)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// The upload result is ignored on both outcomes; a failed event is not retried.
	/// </summary>
	void uploadEvent (KiiEvent ev)
	{
		KiiAnalytics.Upload(delegate(Exception e) {
			if (e != null) 
			{
				// event upload failed.
				return;
			}
			else
			{
				// successfully uploaded the event.
			}
		}, ev);
	}
	#endregion


	/// <summary>
	/// Asks appBucket for at most 5 objects, highest _version first, and logs whether the query
	/// succeeded.
	/// </summary>
	public void getObjects ()
	{
		KiiQuery query = new KiiQuery ();
		query.SortByDesc("_version");
		query.Limit = 5;
		
		appBucket.Query (query, delegate(KiiQueryResult<KiiObject> list, Exception e) {   
			
			if (e != null) 
			{
				Debug.LogError("Failed to query " + e.ToString());
			} 
			else 
			{
				Debug.Log("Query succeeded");
				
				int counter = 0;
				foreach (KiiObject obj in list) 
				{
				}
			}
		});
	}
}
