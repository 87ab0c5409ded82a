/*
 * Sets up and drives the per-frame flow of the partial GameLogic MonoBehaviour. Start builds an
 * empty map grid and object lists, fills in every screen rectangle of a 768x1024 portrait layout,
 * calls setGameStatus with MAIN_MENU and arms firstUpdate, so the world reset and welcome run on
 * the first Update instead. Each Update advances the camera fade and then, unless an age gate or
 * overlay blocks it, runs the movement steps for the current GAMEMODE. OnGUI scales the GUI to the
 * real screen before drawing the HUD. messOn is shared state: pausing, the welcome and the EARN
 * case write it, and the playing loop stands still while it isn't -1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class GameLogic : MonoBehaviour {
	
	void Start () {
		
		// Every cell gets its own MapClass and Model3DClass with type NONE, so after Start no cell
		// or its modelObj is null.
		mapData = new MapClass[MAX_WIDTH_X_MAP, MAX_DEPTH_Y_MAP];
		for(int xx=0;xx<MAX_WIDTH_X_MAP;xx++) {
			for(int yy=0;yy<MAX_DEPTH_Y_MAP;yy++) {
				mapData[xx,yy] = new MapClass();
				mapData[xx,yy].modelObj = new Model3DClass();
				mapData[xx,yy].modelObj.type = MODEL_TYPE.NONE;
			}
		}
		
		// Each list starts empty here and is replaced if Start runs again.
		obstacleList = new List <GameObject>();
		bonusList = new List <GameObject>();
		pavementList = new List <GameObject>();
		sceneryList = new List <GameObject>();
		propsList = new List <GameObject>();	
		selectList = new List <GameObject>();
		
		doTouch = true;
		
		
		
		// Most rectangles come in pairs whose first member lies outside the 768x1024 layout and
		// whose second lies inside it. For example, rectWelcBoxS at y -400 with height 400 ends at
		// y 0, just above the top edge, while rectWelcBox sits at y 60.
		rectWelcBoxS = new Rect (20, -400, 728,400);
		rectWelcBox = new Rect (20, 60, 728,400);

		// Bottom-edge pairs start at y 1024, just below the layout, and end at 1024 minus their
		// height plus a margin; here 1024-260 leaves a 10-pixel gap under the 250-high box.
		rectWelcBox2S = new Rect (20, 1024, 728,250);
		rectWelcBox2 =  new Rect (20, 1024-260, 728,250);

		
		rectWelcWelcS = new Rect(30, -400, 708, 50);
		rectWelcWelc =  new Rect (30, rectWelcBox.y + 15, 708, 50);
		
		rectWelcNameS = new Rect(30, -400, 708, 50);
		rectWelcName =  new Rect (30, 125, 708, 50);
		
		rectWelcCustomS = new Rect (20,-400, 720, 500);
		rectWelcCustom =  new Rect (20,224, 720, 500);
		
		rectWelcServerS =  new Rect (20, -400, 720, 500);
		rectWelcServer = new Rect (20,224, 720, 500);

		rectWelcGiftS =  new Rect (40, 1024, 300, 100);
		rectWelcGift =  new Rect (40, 1024-229, 300, 100);
		
		rectWelcClaimS = new Rect (334, 1024, 300,  80);
		rectWelcClaim =  new Rect (334, 1024-229, 300, 80);
		
		rectWelcContS = new Rect (34 , 1024, 700, 80);
		rectWelcCont =  new Rect (34, 1024-100, 700, 80);
		
		rectMessBoxOKS = new Rect (20, -400, 728,400);
		rectMessBoxOK =  new Rect (20, 300, 728,400);
		
		rectMessTextS =  new Rect (20,-400, 720, 500);
		rectMessText = new Rect (20,224, 720, 500);
		
		rectMessButtonS = new Rect (259, -90, 250, 90);
		rectMessButton =  new Rect (259, 595, 250, 90);
		
		rectMessCancelS = new Rect (117, -90, 250, 90);
		rectMessCancel =  new Rect (117, 600, 250, 90);
		
		rectMessPurchaseS = new Rect (390, -90, 250, 90);
		rectMessPurchase =  new Rect (390, 600, 250, 90);
		
		rectMessPurchasePopupS =  new Rect (-512, 256, 512, 512);
		rectMessPurchasePopup = new Rect (128, 256, 512, 512);
		
		
		rectCoinsS = new Rect (618,-100, 100, 100);
		rectCoins = new Rect (618,   0, 100, 100);
		
		rectCoinsLabelS = new Rect (618,-100, 100, 150);
		rectCoinsLabel = new Rect (618,   0 , 100, 150);
		
	
				
		rectLogoS = new Rect(0, -318, 771, 318);
		rectLogo = new Rect(0, 0, 771, 318);
		
		// ah and s set a shared size for the next menu boxes: 468*1.2 = 561.6 wide and 196*1.2 =
		// 235.2 high.
		float ah = 196.0f;
		float s = 1.2f;
		rectMenuBoxS  = new Rect ( -623, 330, 623, 199);
		rectMenuBox   = new Rect (  73, 330, 623, 199);
		
		rectTap2PlayS  = new Rect ( -623, 336, 623, 199);
		rectTap2Play   = new Rect (  73, 356, 623, 199);
		
		rectMenuBox2S  = new Rect (768, 524, 468*s, ah*s );
		rectMenuBox2   = new Rect ( -10, 524, 468*s, ah*s);
		
		rectBestScoreLabelS = new Rect (768, 481, 468*s, ah*s);
		rectBestScoreLabel  = new Rect ( -26, 481, 468*s, ah*s);

		rectBestScoreS = new Rect (768, 521.0f, 468*s, ah*s);
		rectBestScore  = new Rect ( -26, 521.0f, 468*s, ah*s);
		
		
		
		
		// ah is reassigned while s is still 1.2, so these boxes are 509*1.2 = 610.8 wide and
		// 211.2*1.2 = 253.44 high.
		ah = 211.2f ;
		rectMenuBox3S  = new Rect ( -509*s, 650, 509*s, ah*s);
		rectMenuBox3   = new Rect (226, 650, 509*s, ah*s);
		
		rectTimesPlayedLabelS = new Rect (-509*s, 645, 509*s, ah*s);
		rectTimesPlayedLabel  = new Rect (201, 645, 509*s, ah*s);
		
		rectTimesPlayedS = new Rect (-509*s, 685, 509*s, ah*s);
		rectTimesPlayed  = new Rect ( 201, 685, 509*s, ah*s);
		
		
		// Bottom buttons are spaced gap apart horizontally: x is 10, 164, 318, 472 and 626 for
		// multipliers 0 to 4, and 1024-144 = 880 puts the 128-high button's bottom at 1008.
		float gap = 154.0f;
		rectSoundS =    new Rect (10,-100, 100, 100);
		rectSound =     new Rect (10,-8, 100, 100);
		
		rectMusicS =   new Rect (120,-100, 100, 100);
		rectMusic =    new Rect (120,-8, 100, 100);
		


		rectAboutS =  new Rect (10+gap*0, 1024, 128, 128);
		rectAbout =  new Rect (10+gap*0, 1024-144, 128, 128);
		
		rectNoAdsS =  new Rect (10+gap*1, 1024, 128, 128);
		rectNoAds =  new Rect (10+gap*1, 1024-144, 128, 128);

		rectEarnS =  new Rect (10+gap*2, 1024, 128, 128);
		rectEarn =  new Rect (10+gap*2, 1024-144, 128, 128);
		
		rectPurchaseS =  new Rect (10+gap*3, 1024, 128, 128);
		rectPurchase =  new Rect (10+gap*3, 1024-144, 128, 128);

		rectGameCenterS =  new Rect (10+gap*4, 1024, 128, 128);
		rectGameCenter =  new Rect (10+gap*4, 1024-144, 128, 128);

		rectGameAchievementsS =  new Rect (10+gap*50, 1024, 128, 128);
		rectGameAchievements =  new Rect (10+gap*50, 1024-144, 128, 128);

		
		rectNormGame1S =  new Rect (-500,200, 500, 80);
		rectNormGame1 =  new Rect (134,200, 500, 80);

		rectNormGame2S =  new Rect (-500,280, 500, 80);
		rectNormGame2 =  new Rect (134,280, 500, 80);
		
		rectBonusGame1S =  new Rect (-500,360, 500, 80);
		rectBonusGame1 =  new Rect (134,360, 500, 80);

		rectBonusGame2S =  new Rect (-500,440, 500, 80);
		rectBonusGame2 =  new Rect (134,440, 500, 80);
		
		rectBonusGame3S =  new Rect (-500,520, 500, 80);
		rectBonusGame3 =  new Rect (134,520, 500, 80);

		
		rectNormGameText1S =  new Rect ( -128, 330, 128, 128);
		rectNormGameText1 =  new Rect (120, 330, 128, 128);
		
		rectNormGameText2S =  new Rect ( 768,330, 128, 128);
		rectNormGameText2 =  new Rect (501,330, 128, 128);
		
		rectBonusGameText1S =  new Rect (  -128,515, 128, 128);
		rectBonusGameText1 =  new Rect (120,515, 128, 128);
		
		rectBonusGameText2S =  new Rect (312,1024, 128, 128);
		rectBonusGameText2 =  new Rect (312,515, 128, 128);
		
		rectBonusGameText3S =  new Rect (768,515, 128, 128);
		rectBonusGameText3 =  new Rect (501,515, 128, 128);

		
		rectGameScoreS =  new Rect (-10, -50-25.0f, 421.19998f, 196);
		rectGameScore =  new Rect (-10, -10, 421.19998f, 196);
			
		rectGameBonusS =  new Rect (210, 1024, 400, 100);
		rectGameBonus =  new Rect (210, 1024-100, 400, 100);
			

		
		rectGameHeartS =  new Rect (127.4f, -40, 40, 40);
		rectGameHeart =  new Rect (127.4f, 45, 40, 40);
		
		rectGameTyreS =  new Rect (127.4f, -40, 40, 40);
		rectGameTyre =  new Rect (127.4f, 25+70, 40, 40);

		rectGameOverS = new Rect(77, -94, 614, 94);
		rectGameOver = new Rect (77, 208, 614, 94);
		
		
		rectGameOverBoxS = new Rect(0, -200-300, 768, 90);
		rectGameOverBox = new Rect(0, 200+6, 768, 500);
		
		// From here on ah is 211.2 and s is 1.0; the retry, share and menu bars below use ah*0.6 =
		// 126.72 for their height.
		ah = 211.2f ;
		s = 1.0f;
		rectGameOverScoreBoxS  = new Rect ( 768, 624, 589, ah);
		rectGameOverScoreBox   = new Rect (-30, 624, 589, ah);
		
		rectGameOverScoreLabelS = new Rect (768, 581, 589, ah);
		rectGameOverScoreLabel  = new Rect ( -46, 581, 589, ah);

		rectGameOverScoreS = new Rect (768, 621, 589, ah);
		rectGameOverScore  = new Rect ( -46, 621, 589, ah);
		
		
		
		rectGameOverBestScoreBoxS  = new Rect ( -505, 750, 505, ah);
		rectGameOverBestScoreBox   = new Rect (306, 750, 505, ah);
		
		rectGameOverBestScoreLabelS = new Rect (-505, 705, 505, ah);
		rectGameOverBestScoreLabel  = new Rect ( 306, 705, 505, ah);

		rectGameOverBestScoreS = new Rect (768, 745, 505, ah);
		rectGameOverBestScore  = new Rect ( 306, 745, 505, ah);
		
			
		rectGameOverGoldStarS=  new Rect(60, -100, 90, 100);
		rectGameOverGoldStar =  new Rect(60, 100, 90, 100);
				

		rectGameOverRetryBoxS  = new Rect ( -623, 300, 623, ah*0.6f);
		rectGameOverRetryBox   = new Rect (  86, 300, 623, ah*0.6f);

		
		rectGameOverRetryS  = new Rect ( -623, 305, 623, ah*0.6f);
		rectGameOverRetry   = new Rect (  86, 305, 623, ah*0.6f);
		
		rectGameOverShareBoxS  = new Rect ( -623, 410, 623, ah*0.6f);
		rectGameOverShareBox   = new Rect (  86 , 410, 623, ah*0.6f);

		
		rectGameOverShareS  = new Rect ( -623,  395, 623, ah*0.6f);
		rectGameOverShare   = new Rect (  86  , 395, 623, ah*0.6f);
		
		
		rectGameOverMenuBoxS  = new Rect ( -623, 500, 623, ah*0.6f);
		rectGameOverMenuBox   = new Rect (  86 , 500, 623, ah*0.6f);

		
		rectGameOverMenuS  = new Rect ( -623,  485, 623, ah*0.6f);
		rectGameOverMenu   = new Rect (  86  , 485, 623, ah*0.6f);
		
		
		
		rectPurchaseTitleBoxS =  new Rect (-623, -30, 623, 195);
		rectPurchaseTitleBox =  new Rect (93, -30, 623, 195);
		
		
		rectPurchasePadlockS =  new Rect(-623, -30, 256, 256);
		rectPurchasePadlock =  new Rect(256, 384, 256, 256);
		
		rectPurchaseLeftArrowS = new Rect (    -256, 448, 128, 128);
		rectPurchaseLeftArrow = new Rect (   10, 448, 128, 128);


		rectPurchaseRightArrowS = new Rect (   768, 448, 128 ,128);
		rectPurchaseRightArrow = new Rect (   630, 448, 128 ,128);
		
		rectPurchaseExitS =  new Rect(   10, 1024, 135, 134);
		rectPurchaseExit =  new Rect(   10, 1024-144, 135, 134);

		
		rectPurchaseRestoreS =  new Rect (383, 1024, 375, 200);
		rectPurchaseRestore =  new Rect (383, 1024-140, 375, 200);
		
		
		rectPurchaseCoinsS =  new Rect (383, 1024, 375, 200);
		rectPurchaseCoins =  new Rect (383, 1024-140, 375, 200);
		
		rectPurchaseCoinsCostS =  new Rect(-623, -30, 256, 256);
		rectPurchaseCoinsCost =  new Rect(256, 427, 256, 256);
		
		
		rectPurchaseHeartsS =  new Rect (-300, 199, 300, 150);
		rectPurchaseHearts =  new Rect (  38, 199, 300, 150);
		
		rectPurchaseSpeedS =  new Rect (768, 199, 300, 150);
		rectPurchaseSpeed =  new Rect (430, 199, 300, 150);


		rectPurchaseBox2S = new Rect (20, 1024, 728,90);
		rectPurchaseBox2 =  new Rect (20, 1024-349, 728,90);
		
		rectVehicleSelectS = new Rect (15,-90, 738, 90);
		rectVehicleSelect =  new Rect (15, 151-90, 738, 90);
		
		rectVehicleSelectBuyS = new Rect (269,1024, 222,  80);
		rectVehicleSelectBuy  = new Rect (269, 1024-343, 222, 80);
		
		vehicleLineupPos = new Vector3(0,0,0);
		rectPurchasePopupBoxS =  new Rect (0, -1024, 768,1024);
		rectPurchasePopupBox =  new Rect (0, 0, 768,1024);

		rectPurchasePopupExitS =  new Rect(  0, -50, 80, 80);
		rectPurchasePopupExit =  new Rect(   0, 0, 80, 80);

		
		rectPurchasePopupRestoreS =  new Rect (10, 1024, 80, 80);
		rectPurchasePopupRestore =  new Rect (10, 1024-80, 80, 80);

		// The five buy buttons are 102*2 = 204 high and slide in from x 768 to 480, so their right
		// edge lands at 738.
		rectPurchasePopupBuy1S =  new Rect (768, 0, 258, 102*2.0f);
		rectPurchasePopupBuy1 =  new Rect (480, 0, 258, 102*2.0f);
		
		rectPurchasePopupBuy2S =  new Rect (768, 204, 258, 102*2.0f);
		rectPurchasePopupBuy2 =  new Rect (480, 204, 258, 102*2.0f);
	
		rectPurchasePopupBuy3S =  new Rect (768, 401, 258, 102*2.0f);
		rectPurchasePopupBuy3 =  new Rect (480, 401, 258, 102*2.0f);
		
		rectPurchasePopupBuy4S =  new Rect (768, 600, 258, 102*2.0f);
		rectPurchasePopupBuy4 =  new Rect (480, 600, 258, 102*2.0f);
		
		rectPurchasePopupBuy5S =  new Rect (768, 801, 258, 102*2.0f);
		rectPurchasePopupBuy5 =  new Rect (480, 801, 258, 102*2.0f);
		
		

		rectEarnBoxS =  new Rect (5, -900, 758, 900);
		rectEarnBox =  new Rect (5,   0+45, 758, 900);

		rectEarnTitleS =  new Rect (15, -100, 738, 100);
		rectEarnTitle =  new Rect (15, 46, 738, 100);

		//Free Coins
		rectEarnCoinsS =  new Rect (542, -70, 70, 70);
		rectEarnCoins =  new Rect (542, 862, 70, 70);
		
		rectEarnCoinsLabelS =  new Rect (630, -70, 150, 70);
		rectEarnCoinsLabel =  new Rect (630, 867, 150, 70);
		
		// The nine coin icons share one position above the screen and sit 80 apart on screen, from
		// y 152 down to 792.
		rectEarnCoins1S =  new Rect (115, -40, 40, 40);
		rectEarnCoins1 =  new Rect (115, 152, 40, 40);
		rectEarnCoins2S =  new Rect (115, -40, 40, 40);
		rectEarnCoins2 =  new Rect (115, 232, 40, 40);
		rectEarnCoins3S =  new Rect (115, -40, 40, 40);
		rectEarnCoins3 =  new Rect (115, 312, 40, 40);
		rectEarnCoins4S =  new Rect (115, -40, 40, 40);
		rectEarnCoins4 =  new Rect (115, 392, 40, 40);
		rectEarnCoins5S =  new Rect (115, -40, 40, 40);
		rectEarnCoins5 =  new Rect (115, 472, 40, 40);
		rectEarnCoins6S =  new Rect (115, -40, 40, 40);
		rectEarnCoins6 =  new Rect (115, 552, 40, 40);
		rectEarnCoins7S =  new Rect (115, -40, 40, 40);
		rectEarnCoins7 =  new Rect (115, 632, 40, 40);
		rectEarnCoins8S =  new Rect (115, -40, 40, 40);
		rectEarnCoins8 =  new Rect (115, 712, 40, 40);
		
		rectEarnCoins9S =  new Rect (115, -40, 40, 40);
		rectEarnCoins9 =  new Rect (115, 792, 40, 40);

		//Free Plays
		rectEarnPlaysS =  new Rect (10, -60, 520, 60);
		rectEarnPlays =  new Rect (10, 0+140, 520, 60);
		
		rectEarnPlaysBS =  new Rect (533, -80, 230, 80);
		rectEarnPlaysB =  new Rect (533,  0+130, 230, 80);
		
		//Free Coins 
		rectEarnVideoS =  new Rect (10, -60, 520, 60);
		rectEarnVideo =  new Rect (10, 0+220, 520, 60);
		
		rectEarnVideoBS =  new Rect (540, -80, 200, 80);
		rectEarnVideoB =  new Rect (540, 0+200, 200, 80);
		
		// The buttons are buttonHeight (55) high. Subtracting offset -25 moves each one 25 down, so for
		// example 280 becomes 305.
		int buttonHeight = 55;
		int offset = -25;
		
		//Earn a Free Play
		rectEarnReferS =  new Rect (10, -60, 520, 60);
		rectEarnRefer =  new Rect (10, 0+300, 520, 60);
		
		rectEarnReferBS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		// Inside Start the local offset hides any class member with the same name, so only these
		// rectangles use -25.
		rectEarnReferB =  new Rect (540, 280-offset, 200, buttonHeight);
		
		//Free Coins 
		rectEarnShareS =  new Rect (10, -60, 520, 60);
		rectEarnShare =  new Rect (10, 0+380, 520, 60);
		
		rectEarnShareBS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnShareB =  new Rect (540, 360-offset, 200, buttonHeight);
		
		//3 Free Coins
		rectEarnRateS =  new Rect (10, -60, 520, 60);
		rectEarnRate =  new Rect (10, 0+460, 520, 60);
		
		rectEarnRateBS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnRateB =  new Rect (540, 440-offset, 200, buttonHeight);
		
		//Buy 100 Coins
		rectEarnBuy100S =  new Rect (10, -60, 520, 60);
		rectEarnBuy100 =  new Rect (10, 0+540, 520, 60);
		
		rectEarnBuy100BS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnBuy100B =  new Rect (540, 520-offset, 200, buttonHeight);
		
		//Buy 200 Coins
		rectEarnBuy200S =  new Rect (10, -60, 520, 60);
		rectEarnBuy200 =  new Rect (10, 0+620, 520, 60);
		
		rectEarnBuy200BS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnBuy200B =  new Rect (540, 600-offset, 200, buttonHeight);

		//Buy 500 Coins
		rectEarnBuy500S =  new Rect (10, -60, 520, 60);
		rectEarnBuy500 =  new Rect (10, 0+700, 520, 60);
		
		rectEarnBuy500BS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnBuy500B =  new Rect (540, 680-offset, 200, buttonHeight);

		rectEarnBuy1500S =  new Rect (10, -60, 520, 60);
		rectEarnBuy1500 =  new Rect (10, 0+780, 520, 60);
		
		rectEarnBuyS1500S =  new Rect (153, -60, 520, 60);
		rectEarnBuyS1500 =  new Rect (153, 0+780, 520, 60);

		rectEarnBuy1500BS =  new Rect (540, -buttonHeight, 200, buttonHeight);
		rectEarnBuy1500B =  new Rect (540, 760-offset, 200, buttonHeight);
		
		
		rectEarnMenuBS =  new Rect (20, 1024, 135, 135);
		rectEarnMenuB =  new Rect (20, 1024-167, 135, 135);
		
		// The box is 1024-80 = 944 high, leaving an 80-pixel strip at the bottom of the layout.
		rectAboutBoxS =  new Rect (0, -1024, 768, 1024-80);
		rectAboutBox =  new Rect (0, 0, 768, 1024-80);

		
		
		// scrollPos is a 518x745 area at (124,146), while scrollView is 541 wide and 2000 high,
		// taller than that area.
		scrollPos.x = 124;
		scrollPos.y = 146;
		scrollPos.width = 518;
		scrollPos.height = 745;
		
		scrollView.x = 0;
		scrollView.y = 0;
		scrollView.width = 541;
		scrollView.height = 2000;


		// The game status is set only after every rectangle and list above exists.
		isTestDrive = false;
		setGameStatus (GAMEMODE.MAIN_MENU);
		storm.SetActive(false);
		
		// The reset and welcome wait for the first Update; Unity calls Start before it.
		firstUpdate = true;
	}
	
	/// <summary>
	/// Only the move into pause acts; resuming does nothing here.
	/// </summary>
	void OnApplicationPause (bool pauseStatus) {
    if (pauseStatus)
    {
		// In play, setting messOn to 4 makes Update's PLAYING_GAME case return before any gameplay
		// step; on the main menu the welcome sequence restarts.
		if (gameStatus == GAMEMODE.PLAYING_GAME) {
			messOn = 4;
		} else if (gameStatus == GAMEMODE.MAIN_MENU) {
			startWelcome();
		}
	}
  }
	
	void Update () {
		
		// While the age gate flag is set nothing runs, not even the first-update reset, so that
		// reset waits until the flag clears.
		if (chartboostGameScript.activeAgeGate) {
			return;
		}
		
		// Runs once: firstUpdate is cleared before resetGame rebuilds the road, objects, scenery
		// and player, and startWelcome then places them.
		if (firstUpdate) {
			firstUpdate=false;
			resetGame();
			startWelcome();
		}
		
		// The fade advances before the overlay check, so fades keep going while input is blocked.
		cameraFadeUpdate();
		
		// Any of the four overlay or black-and-white transitions in progress skips all mode logic
		// for this frame.
		if (doOverlayOn || doOverlayOff || doBWOn || doBWOff) {
			//overlay does not allow any other input
			return;
		}
		
		switch (gameStatus) {
		
		case GAMEMODE.MAIN_MENU:
			// On the main menu the player model is pinned each frame at LEFT_POS_X, height 100,
			// and the scene scrolls at a fixed playerSpeed of 0.1.
			player_modelObj.model.transform.localPosition = new Vector3(LEFT_POS_X, 100, DEPTH_POS);
			playerSpeed = 0.1f;
			MoveRoad();
			MoveObjects();	
			moveScenery();
			movePavement();
			moveBonus();
			break;
		case GAMEMODE.PLAYING_GAME:
			// Any message other than -1 freezes the whole game loop, including input.
			if(messOn != -1) {
				return;
			}
			// adStatus counts down one per frame and gameplay is skipped until it reaches zero; a
			// value of 3 skips three frames.
			if(chartboostGameScript.adStatus != 0) {
				chartboostGameScript.adStatus--;
			} else {
			
				// Input is read before Logic and MovePlayer, and the road and other objects move
				// after the player.
				PlayerInput();	
				Logic();	
				MovePlayer();	
				MoveRoad();
				MoveObjects();	
				moveScenery();	
				movePavement();	
				moveBonus();
				
			}
			
			break;	
		case GAMEMODE.PURCHASE_VEHICLE:
			
				inputLeftRight();
				displaySelectVehicles();
			
			break;
		
		
		// While the device has no network, messOn is set to 42 on every Update in this mode.
		case GAMEMODE.EARN:
			if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable) {
				messOn = 42;
			}
			
			break;
			
			
		}
		
		
	}

	/// <summary>
	/// Resets the player and camera to their starting poses and sets messOn to 10 and skipOut to
	/// 1500.
	/// </summary>
	public void startWelcome() {
		messOn = 10;
		skipOut = 1500;
		targetPlayerPos = new Vector3(LEFT_POS_X, 0.0f, DEPTH_POS);
		// The player model may not exist yet, so its position is set only when it does;
		// targetPlayerPos is stored either way.
		if(player_modelObj.model != null) {
			player_modelObj.model.transform.localPosition = targetPlayerPos;
		}
		cameraMain.transform.localPosition = cameraStartPosV;
		cameraMain.transform.eulerAngles = cameraStartRotV;
	}
	
	/// <summary>
	/// Returns either the claim label or an HH:MM:SS countdown, and sets giftStatus to match.
	/// </summary>
	string updateGift() {
		
		System.DateTime systDate = System.DateTime.UtcNow;
		// A missing or empty stored time means no gift has been recorded, so it is claimable at
		// once.
		string dateString = CryptoPlayerPrefs.GetString("dateTimeStr");
		if(string.IsNullOrEmpty(dateString)) {
			giftStatus = GIFT.CAN_CLAIM;
			return smartLanguages.getText ("ZiggyRoad.Claim") ;
		}
		
		// Parse throws if the stored string can't be read as a date; the elapsed time is measured
		// from UtcNow.
		System.DateTime oldDate = System.DateTime.Parse(dateString);
		System.TimeSpan diff = systDate.Subtract(oldDate);
		
		// Once the wait has passed, the stored time is deleted, so later calls take the
		// empty-string branch above.
		if(diff.TotalMinutes >= giftUpdateMinutes) {
			CryptoPlayerPrefs.DeleteKey("dateTimeStr");
			giftStatus = GIFT.CAN_CLAIM;
			return smartLanguages.getText ("ZiggyRoad.Claim") ;
		}
		
		// Whole minutes left, minus one because the partial minute is shown as seconds. With
		// giftUpdateMinutes 120 and 30m15s elapsed, min is 89, hours 1 and secs 44, giving
		// 01:29:44 after min folds to 29.
		int min = (giftUpdateMinutes-(int)diff.TotalMinutes-1);
		int hours  = min / 60;
		// diff.Seconds is negative when the clock is behind the stored time, so secs can exceed
		// 59; the loop below folds it back.
		int secs = 59-diff.Seconds;
		if(hours < 0) {
			hours = 0;
		}
		// Reduces min to its part within the hour, and the clamps keep minutes and seconds at 0 or
		// more.
		for(;min>59;) {
			min = min - 60;
		}
		if(min<0) {
			min=0;
		}
		for(;secs>59;) {
			secs = secs -60;
		}
		if(secs<0) {
			secs=0;
		}
		// Any countdown result means the gift is not yet claimable.
		giftStatus = GIFT.NOT_CLAIM;
		return string.Format("{0:00}:{1:00}:{2:00}",hours, min, secs);
		
	}
	
	/// <summary>
	/// Runs for every GUI event; it does nothing while the age gate is active.
	/// </summary>
	void OnGUI() {
		
		if (chartboostGameScript.activeAgeGate) {
			return;
		}
		
		GUI.skin = skin;
		//scaling GUI
		float refHeight = 1024;
		float refWidth = 768;
		
		// The layout is portrait 768x1024.
		float actHeight = Screen.height;
		float actWidth = Screen.width;
		
		
		// The layout is stretched on each axis separately: a 1536x2048 screen gives cx = cy = 2,
		// while 1080x1920 gives cx 1.40625 and cy 1.875.
		float cy = actHeight / refHeight;
		float cx = actWidth / refWidth  ;
		
			
		// The scale matrix has to be set before any drawing, so every rectangle above is given in
		// 768x1024 units.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(cx, cy, 1));
		
		//stop touch callbacks
		if(waitUp == true) {
			// While waitUp is set, the HUD isn't drawn or handled as long as a finger is down or
			// the mouse was just pressed; the first call with no press clears waitUp.
			if((Input.touchCount > 0) || (Input.GetMouseButtonDown(0)==true))
			{
				//One or multiple finger touch on the screen... do nothing..
				return;
			} else {
				
				waitUp=false;
			}
		}

		// DisplayHUD is reached only after scaling and the touch wait.
		DisplayHUD();




	}
	
	/// <summary>
	/// Tears down all road, objects, scenery and bonuses before zeroing counters and building the
	/// first set again; in the reverse order the new objects would be removed as well.
	/// </summary>
	void resetGame() {
		
		destroyRoad();
        destroyAllObjects();
		destoryAllScenery();
		destoryAllBonus();
		
		peopleCount =0;
		propsCount = 0;
		lampCount = 0;

		stage = 0;
		showStage = 0; 
		junction = 0;
		junctionCount=0;
		junctionLR = 0;
		junctionDoTurn = 0;
		// This offset is the class member, not the local one from Start.
		offset = 0;
		
		zombieKilledPlayer = false;
		playerKilledZombie = false;
		zombieCounter = 0;
		
		smokeCount=0;
		obsticleFrame = 0.0f;
		// Obstacles are created before the road, scenery and player, with the counters already at
		// zero.
		create1stObsticles();
		create1stRoad();
		create1stScenery();
		createPlayer();
		// The storm transform and stormPos are both set to the origin in one chained assignment.
		storm.transform.localPosition = stormPos = new Vector3(0,0,0);
	}
}
