/*
 * Runs a per-frame login sequence on the main menu and earn screens. It checks network
 * reachability on a frame countdown, picks the Facebook step from a stored askedFacebook choice,
 * and then advances the KII, Google Play and in-app-purchase statuses in that order, each stage
 * waiting on the one before. Statuses such as GOTDETAILS, FAIL, the KII LOGGEDIN values and the
 * Google Play LOGIN_YES/LOGIN_NO are never set in this class, so the sequence only moves on when
 * those public fields are written from outside. OnGUI draws a Facebook consent box while loMessOn
 * is 200, and Update pauses while any message is up.
 */
using UnityEngine;

public class LoginScript : MonoBehaviour {

	public FacebookScript facebookScript;
	public ChartboostGameScript chartboostGameScript;
	public InAppScript inAppScript;
	public GameLogic gameLogic;

	/// <summary>
	/// Becomes LOGGEDIN once KII reports any LOGGEDIN_* value; from then on OnGUI draws nothing and
	/// Update skips the KII gate.
	/// </summary>
	public LOGIN_STATUS loginStatus=LOGIN_STATUS.NONE;

	public LOGIN_FB loginStatusFB=LOGIN_FB.NONE;
	public LOGIN_KII loginStatusKII=LOGIN_KII.NONE;
	public LOGIN_GC loginStatusGC=LOGIN_GC.NONE;
	public LOGIN_IAP loginStatusIAP=LOGIN_IAP.NONE;
	
	public bool internetIsOn=false;
	public int loMessOn;			// 200=facebook question
	public bool loMessOff=false;		// true=close animation
	/// <summary>
	/// Read from CryptoPlayerPrefs while the Facebook status is NONE: 0 shows the question box, 1
	/// (the stored "No") gives PART_START, and any other value, including the -1 default or the 2
	/// stored by "Yes", gives START.
	/// </summary>
	public int askedFacebook;
	public GUISkin skin;


	// Use this for initialization
	void Awake () {
		// Starting at 0 means the first qualifying Update only decrements to -1, so reachability
		// is first checked on the second qualifying frame.
		checkInter=0;
		loginStatusFB=LOGIN_FB.NONE;
		loginStatusKII=LOGIN_KII.NONE;
		loginStatusGC=LOGIN_GC.NONE;
		loginStatusIAP=LOGIN_IAP.NONE;
		
		internetIsOn=false;
		loMessOn=-1;
		loginStatus=LOGIN_STATUS.NONE;
	}
	
	/// <summary>
	/// Frame countdown between reachability checks: a check runs when it drops below zero and
	/// resets it to 120, so checks come every 121 frames that get past Update's early returns.
	/// </summary>
	private int checkInter;
	// Update is called once per frame
	void Update () {
		// Frames skipped by these returns do not decrement checkInter, so the countdown pauses on
		// other screens, while the language picker is open and while a message box is showing.
		if (gameLogic.gameStatus!=GAMEMODE.MAIN_MENU&&gameLogic.gameStatus!=GAMEMODE.EARN)
			return;
		if (gameLogic.smartLanguages.showLanguageScreen)
			return;
		if (loMessOn!=-1)
			return;
		
		// internet?
		if (checkInter<0) {
			checkInter=120;
			// With no connection, the Facebook, KII and Google Play statuses go back to NONE so
			// the whole sequence restarts after reconnecting; the IAP status is left alone, so the
			// product request below is not repeated.
			if (Application.internetReachability==NetworkReachability.NotReachable) {
				loginStatusFB=LOGIN_FB.NONE;
				loginStatusKII=LOGIN_KII.NONE;
				loginStatusGC=LOGIN_GC.NONE;
				internetIsOn=false;
				loMessOn=-1;
				loginStatus=LOGIN_STATUS.NOINTERNET;
				return;
			}
			internetIsOn=true;
			// Only clears NOINTERNET, so a LOGGEDIN status survives a connection drop and
			// recovery.
			if (loginStatus==LOGIN_STATUS.NOINTERNET) loginStatus=LOGIN_STATUS.NONE;
		}
		else {
			checkInter--;
		}
		
		
		// facebook
		if (loginStatusFB==LOGIN_FB.NONE) {
			askedFacebook=CryptoPlayerPrefs.GetInt("askedFacebook",-1);
			if (askedFacebook==0) {
				// Returning leaves the Facebook status at NONE; Update then stops at the loMessOn
				// check until a button in OnGUI closes the box.
				loMessOn=200;
				return;
			} else
			if (askedFacebook==1) {
				loginStatusFB=LOGIN_FB.PART_START;
			} else {
				loginStatusFB=LOGIN_FB.START;
			}		
		}		
		
		
		
		
		// kii
		if (loginStatusFB==LOGIN_FB.FAIL||loginStatusFB==LOGIN_FB.PART_LOGGEDIN) {
			if (loginStatusKII==LOGIN_KII.NONE) {
				loginStatusKII=LOGIN_KII.START_PSE;
			}
		} else
		if (loginStatusFB==LOGIN_FB.GOTDETAILS) {
			loginStatusFB=LOGIN_FB.DONE;		// may have been updated in Main BEFORE we got here
			// Setting DONE first makes this branch run once, so START_FB is not reassigned on
			// later frames.
			loginStatusKII=LOGIN_KII.START_FB;
		}
		

		// kii ok?			
		if (loginStatus!=LOGIN_STATUS.LOGGEDIN) {
			if (loginStatusKII==LOGIN_KII.LOGGEDIN_ERR_FB||loginStatusKII==LOGIN_KII.LOGGEDIN_ERR_PSE||
				loginStatusKII==LOGIN_KII.LOGGEDIN_OK_FB||loginStatusKII==LOGIN_KII.LOGGEDIN_OK_PSE) {
				loginStatus=LOGIN_STATUS.LOGGEDIN;
			} else
				return;
		}
		
		
		// google play
		if (loginStatusGC==LOGIN_GC.NONE) {
			loginStatusGC=LOGIN_GC.LOGIN_INIT;
		}
		
		
		// iap
		if (loginStatusGC==LOGIN_GC.LOGIN_YES||loginStatusGC==LOGIN_GC.LOGIN_NO) {
			if (loginStatusIAP==LOGIN_IAP.NONE) {
				// The status changes before the request, so getInAppProducts is called only while
				// the status is NONE and not on every frame after.
				loginStatusIAP=LOGIN_IAP.LOGIN_INIT;
				inAppScript.getInAppProducts();
			}
		}
	}
	
	void OnGUI () {
		if (gameLogic.gameStatus!=GAMEMODE.MAIN_MENU&&gameLogic.gameStatus!=GAMEMODE.EARN)
			return;
		if (gameLogic.smartLanguages.showLanguageScreen)
			return;
		if (loginStatus==LOGIN_STATUS.LOGGEDIN)
			return;

		
		// GUI coordinates are laid out for 768x1024 and scaled per axis; for example, a 1536x2048
		// screen gives a scale of 2 on both axes.
		GUI. skin = skin;
		
		// 4:3 aspect
		var refWidth = 768f;
		var refHeight = 1024f;
		var actHeight = Screen.height;
		var actWidth = Screen.width;
		var scaleY = actHeight/refHeight;
		var scaleX = actWidth/refWidth;						
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (scaleX, scaleY, 1));

		GUI.color = new Color(1f, 1f, 1f, 1f);
		
		// view message box?
		if (loMessOn!=-1) {
			// Turns off GameLogic's own message while this box is shown.
			gameLogic.messOn=-1;		// turn off modals
			if (loMessOff) {
				// Closing shrinks messAnimPos by deltaTime, so a fully open box takes about one
				// second to close; below 0 the message is cleared.
				gameLogic.messAnimPos-=(Time.deltaTime/1f);
				if (gameLogic.messAnimPos<0f) {
					gameLogic.messAnimPos=0f;
					loMessOff=false;
					loMessOn=-1;
				}
				return;
			}
			// Opening grows messAnimPos to at most 1 over about one second.
			gameLogic.messAnimPos+=(Time.deltaTime/1f);
			if (gameLogic.messAnimPos>1f) {
				gameLogic.messAnimPos=1f;
			}
			
			var fontSize=50;
			// "en" gives size 50 and other languages 40; the earn button style is 6 smaller, 44 or
			// 34.
			if (gameLogic.smartLanguages.whichLanguage!="en") {		// smaller bold font
				fontSize-=10;
			}
        	gameLogic.styleButton.fontSize=fontSize;
        	GUI.skin.label.fontSize=GUI.skin.button.fontSize=GUI.skin.box.fontSize=fontSize;
			gameLogic.styleButtonEarn.fontSize=fontSize-6;
			
			Vector4 posAnim;
			
			if (loMessOn==200) {			// facebook message

				gameLogic.drawMessageBox();
				posAnim=gameLogic.animMessageVect(gameLogic.rectMessTextS,gameLogic.rectMessText);
				GUI.DrawTexture(new Rect(posAnim.x+(250f),posAnim.y+(100f),posAnim.z/3f,posAnim.w/3f), gameLogic.imageFacebook);
				gameLogic.drawLable(gameLogic.smartLanguages.getText("ZiggyRoad.LinkWithFacebook"),50,(int)posAnim.x,(int)posAnim.y+70,(int)posAnim.z,(int)posAnim.w,0,gameLogic.rcol);
				
				posAnim=gameLogic.animMessageVect(gameLogic.rectMessCancelS,gameLogic.rectMessCancel);
				if (GUI.Button(new Rect(posAnim.x,posAnim.y,posAnim.z,posAnim.w),gameLogic.smartLanguages.getText("ZiggyRoad.No"),gameLogic.styleButtonEarn)) {
					gameLogic.gameSoundScript.playStopSound(gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
					// "No" stores 1, so later checks choose PART_START, and the box closes at once
					// without the closing animation.
					loginStatusFB=LOGIN_FB.PART_START;
					askedFacebook=1;
					CryptoPlayerPrefs.SetInt("askedFacebook",askedFacebook);
					CryptoPlayerPrefs.Save();
					loMessOn=-1;
					gameLogic.startWelcome();
					return;
				}
				posAnim=gameLogic.animMessageVect(gameLogic.rectMessPurchaseS,gameLogic.rectMessPurchase);
				if (GUI.Button(new Rect(posAnim.x,posAnim.y,posAnim.z,posAnim.w),gameLogic.smartLanguages.getText("ZiggyRoad.Yes"),gameLogic.styleButtonEarn)) {
					gameLogic.gameSoundScript.playStopSound(gameLogic.gameSoundScript.audioButtonPositive, true, 0f);
					// "Yes" resets the status to NONE and stores 2, so the next Update rereads the
					// preference and chooses START.
					loginStatusFB=LOGIN_FB.NONE;
					askedFacebook=2;
					CryptoPlayerPrefs.SetInt("askedFacebook",askedFacebook);
					CryptoPlayerPrefs.Save();
					loMessOn=-1;
					gameLogic.startWelcome();
					return;
				}
			}
		}
		
	}


}
