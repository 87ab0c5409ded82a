/*
 * Drives the welcome and menu screens through the test host to check the FB, KII, GC and IAP
 * sign-in stages, changes in reachability, the server message and the saved user name. SetOnline
 * changes Host.Reachability and then waits for loginScript's overall status to settle, so each
 * toggle returns only after sign-in has finished or stopped. The saved name, message and token
 * must survive Start and ToWelcome restarts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class WelcomeTests : SceneTest
{
	private LoginScript login { get { return scene.loginScript; } }

	private void SetOnline(bool online)
	{
		Host.Reachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		if (online)
			StepUntil(() => login.loginStatus == LOGIN_STATUS.LOGGEDIN);
		else
			StepUntil(() => login.loginStatus == LOGIN_STATUS.NOINTERNET);
	}

	[Fact]
	public void WelcomeGreetsTheTypedNameShowsTheServerMessageAndContinuesOnceSignedIn()
	{
		Press(Text("Ok"));
		Host.Step();
		// One step after Ok, the skip prompt is already up. Continue appears later, alongside the
		// server message and Claim.
		Assert.NotNull(Find(Text("PleaseWaitSkip")));
		StepUntil(() => Find(Text("Continue")) != null);
		Assert.True(Shows(Text("ServerMessage")));
		Assert.NotNull(Find(Text("Claim")));
		// The name field starts out labelled with the device model. Typing Bob saves "User Bob" to
		// prefs immediately.
		Press(SystemInfo.deviceModel, "field");
		Host.Type("Bob");
		Host.Step();
		Assert.NotNull(Find("User Bob", "field"));
		Assert.Equal("User Bob", CryptoPlayerPrefs.GetString("userName"));
		// Writes a new serverMessage onto the level object. Cycling offline and then online makes
		// the client sign in again and show it.
		KiiServer.PutObject(scene.kiiCloudScript.objLevel.Uri.AbsoluteUri, "serverMessage", "Roadworks on the bridge today");
		SetOnline(false);
		SetOnline(true);
		StepUntil(() => Shows("Roadworks on the bridge today"));
		Press(Text("Continue"));
		StepUntil(() => Shows(Text("TapHere")));
		// After a restart, the message and name must still appear.
		Start();
		ToWelcome();
		Assert.True(Shows("Roadworks on the bridge today"));
		Assert.NotNull(Find("User Bob", "field"));
	}

	[Fact]
	public void SignInRunsInTheBackgroundStopsOfflineAndResumesOnline()
	{
		ToWelcome();
		// The store inventory query is the last thing waited for. By then each stage reports its
		// logged-in value and exactly one server user exists.
		StepUntil(() => GoogleIAB.Calls.Any(c => c.StartsWith("queryInventory")));
		Assert.Equal(LOGIN_FB.PART_LOGGEDIN, login.loginStatusFB);
		Assert.Equal(LOGIN_KII.LOGGEDIN_OK_PSE, login.loginStatusKII);
		Assert.Equal(LOGIN_GC.LOGIN_YES, login.loginStatusGC);
		Assert.True(Social.localUser.authenticated);
		// The saved token equals the live one. After going offline and restarting, sign-in reuses
		// it without adding a user.
		string token = CryptoPlayerPrefs.GetString("usertoken");
		Assert.Equal(KiiUser.AccessToken, token);
		Assert.Single(KiiServer.Users);
		SetOnline(false);
		Host.Step(300);
		Assert.Equal(LOGIN_STATUS.NOINTERNET, login.loginStatus);
		Assert.False(scene.kiiCloudScript.userLoggedIn);
		Start();
		ToWelcome();
		StepUntil(() => login.loginStatus == LOGIN_STATUS.LOGGEDIN);
		Assert.True(scene.kiiCloudScript.userLoggedIn);
		Assert.Single(KiiServer.Users);
		Assert.Equal(token, CryptoPlayerPrefs.GetString("usertoken"));
		Assert.Equal(token, KiiUser.AccessToken);
		// With the server tokens invalid, the next sign-in creates a second user and saves its new
		// token.
		KiiServer.InvalidateTokens();
		SetOnline(false);
		SetOnline(true);
		Assert.Equal(2, KiiServer.Users.Count);
		Assert.Equal(KiiUser.AccessToken, CryptoPlayerPrefs.GetString("usertoken"));
		Assert.NotEqual(token, KiiUser.AccessToken);
	}

	[Fact]
	public void GoingOfflineResetsTheSignInButNotTheStoreAndTheFacebookQuestionSavesTheAnswer()
	{
		ToWelcome();
		StepUntil(() => login.loginStatusIAP == LOGIN_IAP.LOGIN_INIT);
		string[] answers = { Text("No"), Text("Yes") };
		LOGIN_FB[] logins = { LOGIN_FB.PART_LOGGEDIN, LOGIN_FB.FAIL };
		for (int i = 0; i < answers.Length; i++)
		{
			SetOnline(false);
			// Going offline resets FB, KII and GC to NONE but leaves IAP at LOGIN_INIT.
			Assert.Equal(new object[] { LOGIN_FB.NONE, LOGIN_KII.NONE, LOGIN_GC.NONE, LOGIN_IAP.LOGIN_INIT },
				new object[] { login.loginStatusFB, login.loginStatusKII, login.loginStatusGC, login.loginStatusIAP });
			// Clearing askedFacebook brings the link question back, and KII stays NONE until it is
			// answered.
			CryptoPlayerPrefs.SetInt("askedFacebook", 0);
			Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			StepUntil(() => Shows(Text("LinkWithFacebook")));
			Host.Step(60);
			Assert.Equal(LOGIN_KII.NONE, login.loginStatusKII);
			Press(answers[i]);
			StepUntil(() => login.loginStatus == LOGIN_STATUS.LOGGEDIN);
			Assert.Equal(logins[i], login.loginStatusFB);
			// Answering No stores 1 and leaves FB at PART_LOGGEDIN. Answering Yes stores 2 and
			// sets FB to FAIL.
			Assert.Equal(i + 1, CryptoPlayerPrefs.GetInt("askedFacebook"));
		}
		// The reconnects never repeat the inventory query.
		Assert.Single(GoogleIAB.Calls, c => c.StartsWith("queryInventory"));
	}

	[Fact]
	public void OfflinePurchasesDoNothingAndTheEarnScreenAsksForInternet()
	{
		Host.Reachability = NetworkReachability.NotReachable;
		ToMenu();
		Assert.Equal(LOGIN_STATUS.NOINTERNET, login.loginStatus);
		for (int store = 0; store < 2; store++)
		{
			Press("imageNoAds");
			Host.Step();
			// The no-ads gate shows three space-separated digits. Pressing the matching "[ n ]"
			// buttons in order passes it.
			string digits = Host.Controls.First(c => c.Kind == "label" && Regex.IsMatch(c.Text, @"^\d \d \d$")).Text;
			foreach (string digit in digits.Split(' '))
				Press("[ " + digit + " ]");
			Host.Step(60);
			Press(Text("IAP1"), "label");
			Host.Step(120);
			Assert.True(Shows(Text("PleaseWait")));
			// Offline, choosing IAP1 only shows the wait prompt and never calls purchaseProduct.
			Assert.DoesNotContain(GoogleIAB.Calls, c => c.StartsWith("purchaseProduct"));
			Press(Text("Cancel"));
			StepUntil(() => Shows(Text("TapHere")));
		}
		// Forcing EARN while offline shows NeedInternet, and Continue returns to MAIN_MENU.
		game.setGameStatus(GAMEMODE.EARN);
		StepUntil(() => Shows(Text("NeedInternet")));
		Press(Text("Continue"));
		StepUntil(() => Shows(Text("TapHere")));
		Assert.Equal(GAMEMODE.MAIN_MENU, game.gameStatus);
	}

	[Fact]
	public void UpdateUsernameFallsBackToTheDeviceAndPadsOrCutsTheName()
	{
		// Each row holds an input and the saved name it should produce. The EnterName placeholder
		// becomes the device model, and 50 characters are cut to 49 while 49 are kept.
		string[,] cases = {
			{ Text("EnterName"), SystemInfo.deviceModel },
			{ "Abcd", "Abcd" },
			{ new string('x', 49), new string('x', 49) },
			{ new string('x', 50), new string('x', 49) },
		};
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			scene.kiiCloudScript.updateUsername(cases[i, 0]);
			Assert.Equal(cases[i, 1], CryptoPlayerPrefs.GetString("userName"));
		}
	}
}
