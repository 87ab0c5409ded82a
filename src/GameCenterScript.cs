/*
 * Reports scores and achievements to Google Play Games through Unity's Social API after signing
 * the player in. Other code calls the public send methods, which only set pending flags and
 * values. Each frame, Update starts authentication once LoginScript reports LOGIN_INIT. While
 * signed in and nothing is in flight, it dispatches one pending report. Priority runs from the
 * score, then achievements 1 to 5. Each report's callback resets sendStatus, which lets the next
 * pending item go out on a later frame.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterScript : MonoBehaviour {
	
	public static readonly string ACH_ZIGGYACHIEVEMENT1 = "CgkIuJTB5uIeEAIQBQ";
	public static readonly string ACH_ZIGGYACHIEVEMENT2 = "CgkIuJTB5uIeEAIQBg";
	public static readonly string ACH_ZIGGYACHIEVEMENT3 = "CgkIuJTB5uIeEAIQBw";
	public static readonly string ACH_ZIGGYACHIEVEMENT4 = "CgkIuJTB5uIeEAIQCA";
	public static readonly string ACH_ZIGGYACHIEVEMENT5 = "CgkIuJTB5uIeEAIQCQ";
	
	public static readonly string LEAD_ZIGGYMAINLEADERBOARD = "CgkIuJTB5uIeEAIQAQ";
	public static readonly string LEAD_BONUS_GAME_NIGHT = "CgkIuJTB5uIeEAIQCw";
	public static readonly string LEAD_BONUS_GAME_CARNAGE = "CgkIuJTB5uIeEAIQAw";
	public static readonly string LEAD_BONUS_GAME_ZOMBIES = "CgkIuJTB5uIeEAIQCg";
	
	/// <summary>
	/// Login state of this component. It starts at NONE and moves to LOGIN_WAIT while
	/// authentication runs, then to LOGGED_IN or LOGGED_IN_FAILED from the callback.
	/// </summary>
	public GC_STATUS gameCLoggedInStatus;
	
	public LoginScript loginScript;
	
	/// <summary>
	/// Set to SENDING while a report awaits its callback, so only one report is in flight at a
	/// time.
	/// </summary>
	SEND_STATUS sendStatus;
	
	bool sendTheScore;
	int scoreToSend;
	bool sendTheAchievement1;
	bool sendTheAchievement2;
	bool sendTheAchievement3;
	bool sendTheAchievement4;
	bool sendTheAchievement5;
	
	float timesToSend;
	
	string leaderBoardID;
	
	void Start () {
		PlayGamesPlatform.Activate();
	
		gameCLoggedInStatus = GC_STATUS.NONE;
		
		sendStatus = SEND_STATUS.NONE;
		
		sendTheScore = false;
		sendTheAchievement1 = false;
		sendTheAchievement2 = false;
		sendTheAchievement3 = false;
		sendTheAchievement4 = false;
		sendTheAchievement5 = false;
	}
	
	void Update () {
		// Nothing is attempted without internet; pending flags stay set and are sent later.
		if(loginScript.loginStatus == LOGIN_STATUS.NOINTERNET)
			return;
		
		if(loginScript.loginStatusGC == LOGIN_GC.LOGIN_INIT)
		{
			// Authentication starts only from NONE. A failed login is not retried until
			// showAchievements or showLeaderboards resets the status to NONE.
			if((gameCLoggedInStatus != GC_STATUS.LOGGED_IN) && (gameCLoggedInStatus != GC_STATUS.LOGGED_IN_FAILED) && (gameCLoggedInStatus != GC_STATUS.LOGIN_WAIT))
			{
				gameCLoggedInStatus = GC_STATUS.LOGIN_WAIT;
				
		        if (!Social.localUser.authenticated) {
		            // Authenticate and register a ProcessAuthentication callback
		            // This call needs to be made before we can proceed to other calls in the Social API
		            Social.localUser.Authenticate(ProcessAuthentication);
		        } else {
					gameCLoggedInStatus = GC_STATUS.LOGGED_IN;
		        }
			}
		}
		
		if(gameCLoggedInStatus == GC_STATUS.LOGGED_IN)	
		{
			// Only one pending item is dispatched per frame, chosen by this if/else order. For
			// example, if the score and achievement 3 are both pending, the score goes first and
			// achievement 3 follows after its callback.
			if(sendStatus == SEND_STATUS.NONE)
			{
				if(sendTheScore == true)
				{
					doSendScore();
				}
				else if(sendTheAchievement1 == true)
				{
					doSendAchievement1();
				}
				else if(sendTheAchievement2 == true)
				{
					doSendAchievement2();
				}
				else if(sendTheAchievement3 == true)
				{
					doSendAchievement3();
				}
				else if(sendTheAchievement4 == true)
				{
					doSendAchievement4();
				}
				else if(sendTheAchievement5 == true)
				{
					doSendAchievement5();
				}
			}
		}
	}
	
	
	// This function gets called when Authenticate completes
		// Note that if the operation is successful, Social.localUser will contain data from the server. 
	void ProcessAuthentication(bool success) {
		if (success) {
			gameCLoggedInStatus = GC_STATUS.LOGGED_IN;
			
			// Passes the outcome back to LoginScript, which also moves its state away from
			// LOGIN_INIT.
			loginScript.loginStatusGC = LOGIN_GC.LOGIN_YES;
		}
		else {
			gameCLoggedInStatus = GC_STATUS.LOGGED_IN_FAILED;
			
			loginScript.loginStatusGC = LOGIN_GC.LOGIN_NO;
		}
	}
	
	void ProcessLoadedAchievements (IAchievement[] achievements) {
	}
	
	public void showAchievements()
	{
		if(gameCLoggedInStatus == GC_STATUS.LOGGED_IN)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			// Resetting to NONE makes Update try to authenticate again while LoginScript is at
			// LOGIN_INIT.
			gameCLoggedInStatus = GC_STATUS.NONE;
		}
	}
	
	public void showLeaderboards()
	{
		if(gameCLoggedInStatus == GC_STATUS.LOGGED_IN)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			gameCLoggedInStatus = GC_STATUS.NONE;
		}
	}
	
	public void sendScore(int score, GAMETYPE gameType)
	{
		// CLASSIC and STORMY share one leaderboard. A game type matching no branch leaves
		// leaderBoardID at its previous value.
		if((gameType == GAMETYPE.CLASSIC) || (gameType == GAMETYPE.STORMY))
		{
			leaderBoardID = LEAD_ZIGGYMAINLEADERBOARD;
		}
		else if(gameType == GAMETYPE.BONUS1)
		{
			leaderBoardID = LEAD_BONUS_GAME_NIGHT;
		}
		else if(gameType == GAMETYPE.BONUS2)
		{
			leaderBoardID = LEAD_BONUS_GAME_CARNAGE;
		}
		else if(gameType == GAMETYPE.BONUS3)
		{
			leaderBoardID = LEAD_BONUS_GAME_ZOMBIES;
		}
		
		// Only one score is held. A second call before dispatch overwrites both the score and the
		// leaderboard.
		scoreToSend = score;
		
		sendTheScore = true;
	}
	
	private void doSendScore()
	{
		if(sendStatus != SEND_STATUS.NONE)
			return;
		
		sendStatus = SEND_STATUS.SENDING;
		
		// The flag is cleared before the report starts, so a sendScore call made during the send
		// queues a new report.
		sendTheScore = false;
	
		// The callback resets the status whether success is true or false, so a failed report is
		// not retried.
		Social.ReportScore(scoreToSend, leaderBoardID, (bool success) => 
		{
			sendStatus = SEND_STATUS.NONE;
    	});
	}
	
	public void sendAchievement1()
	{
		sendTheAchievement1 = true;
	}
	
	private void doSendAchievement1()
	{
		if(sendStatus != SEND_STATUS.NONE)
			return;
		
		sendStatus = SEND_STATUS.SENDING;
		
		sendTheAchievement1 = false;
		
		// A progress of 100 fully unlocks the achievement.
		Social.ReportProgress(ACH_ZIGGYACHIEVEMENT1, 100.0f, (bool result) => {
			sendStatus = SEND_STATUS.NONE;
		});
	}
	
	public void sendAchievement2()
	{
		sendTheAchievement2 = true;
	}
	
	private void doSendAchievement2()
	{
		if(sendStatus != SEND_STATUS.NONE)
			return;
		
		sendStatus = SEND_STATUS.SENDING;
		
		sendTheAchievement2 = false;
		
		Social.ReportProgress(ACH_ZIGGYACHIEVEMENT2, 100.0f, (bool result) => {
			sendStatus = SEND_STATUS.NONE;
		});
	}
	
	public void sendAchievement3()
	{
		sendTheAchievement3 = true;
	}
	
	private void doSendAchievement3()
	{
		if(sendStatus != SEND_STATUS.NONE)
			return;
		
		sendStatus = SEND_STATUS.SENDING;
		
		sendTheAchievement3 = false;
		
		Social.ReportProgress(ACH_ZIGGYACHIEVEMENT3, 100.0f, (bool result) => {
			sendStatus = SEND_STATUS.NONE;
		});
	}
	
	public void sendAchievement4()
	{
		sendTheAchievement4 = true;
	}
	
	private void doSendAchievement4()
	{
		if(sendStatus != SEND_STATUS.NONE)
			return;
		
		sendStatus = SEND_STATUS.SENDING;
		
		sendTheAchievement4 = false;
		
		Social.ReportProgress(ACH_ZIGGYACHIEVEMENT4, 100.0f, (bool result) => {
			sendStatus = SEND_STATUS.NONE;
		});
	}
	
	public void sendAchievement5(float times)
	{
		// The last value given before dispatch is the one reported.
		timesToSend = times;
		sendTheAchievement5 = true;
	}
	
	private void doSendAchievement5()
	{
		// Progress is a percentage of 10 plays, so 5 gives 50 and 10 gives 100.
		float progress = timesToSend * 10.0f;
		
		// This method runs only from Update when sendStatus is NONE. For example, times 3 reports
		// 30.
		sendStatus = SEND_STATUS.SENDING;
		
		sendTheAchievement5 = false;
		
		Social.ReportProgress(ACH_ZIGGYACHIEVEMENT5, progress, (bool result) => {
			sendStatus = SEND_STATUS.NONE;
		});
	}
}
