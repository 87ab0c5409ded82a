using UnityEngine;

////////////////////////////////////////////////
////////////////////////////////////////////////////////////
//////////// GENERIC FOR GAME /////////////////////////////
//////////////////////////////////////////////////////////
////////////////////////////////////////////////////////

public partial class GameLogic : MonoBehaviour
{
	
	private void DisplayHUD()
	{
		if(smartLanguages.showLanguageScreen)
			return;
		
		int mainfont = 50;						//INIT MAIN LABEL FONT
		if(smartLanguages.whichLanguage!="en")	//CHANGE FOR OTHER LANGUAGE
			mainfont= 50-10;
	
		Vector4 curv;							//USE FOR ANIMATION
		
		//SET FONT TO ALL SKINS
		styleButton.fontSize = mainfont;
		GUI.skin.button.fontSize = mainfont;
		GUI.skin.box.fontSize = mainfont;
		GUI.skin.label.fontSize = mainfont;
		
		styleButtonEarn.fontSize = mainfont-10;
		
		////////////////////////////////////////////////////////////////////////////////////////////////
		////// MESSAGE ////////////////////////////////////////////////////////////////
		if(messOn != -1)
		{
			if(messOff)
			{
				messAnimPos -= Time.deltaTime / 1.0f;
				if(messAnimPos<0.0f)
				{
					messAnimPos = 0.0f;
					messOn=-1;
					messOff = false;
				}
				return;
			}
			else
			{
				messAnimPos += Time.deltaTime / 1.0f;
				if(messAnimPos>1.0f)
					messAnimPos = 1.0f;
			}			
			//PURCHASE OK
			if (messOn == 1)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.PurchaseSuccessful"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
					
			}
			//PURCHASE CANCELLED
			else if (messOn == 2)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.PurchaseCancelled"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
			}
			//PURCHASE UNSUCCESSFUL
			else if (messOn == 3)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.PurchaseUnsuccessful"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
			}
			//GAME PAUSED
			else if (messOn == 4)
			{
				Time.timeScale = 0.0000001f;
				messAnimPos = 1.0f;
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.Paused"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
					Time.timeScale = 1.0f;
				}
			}
			//RESTORE FAILED
			else if (messOn == 5)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.RestoreUnsuccessful"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
			}
			//PLEASE WAIT
			else if (messOn == 9)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.PleaseWait"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Cancel"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					giftScript.stopGift();
					cameraOverlayStatus = CAMERA.OVERLAY_OFF;
				}
				return;
			}
			//SHOW WELCOMEBACKGIFT MESSAGE
			else if (messOn == 10)
			{
				if(gameStatus != GAMEMODE.MAIN_MENU)
					messOn = -1;
				
				if(loginScript.loginStatus==LOGIN_STATUS.LOGGEDIN || loginScript.loginStatus==LOGIN_STATUS.NOINTERNET)
				{												
				}
				else
				{
					skipOut--;
					if(skipOut<0)
					{
						messOn = -1;
						return;
					}
				}	
			
				curv = animMessageVect(rectWelcBoxS,rectWelcBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w+200),imageMessageBox);
				
				int askedFace = CryptoPlayerPrefs.GetInt("askedFacebook",-1);
				if(askedFace==0 || askedFace==1)
				{
				}
				else if(userTexture!=null)
				{
					if(GUI.Button(new Rect(curv.x +curv.z-64-5,curv.y +25,64,64),userTexture))
					{
					}
				}

				curv = animMessageVect(rectWelcWelcS,rectWelcWelc);
				string wel = smartLanguages.getText("ZiggyRoad.Welcome")+" ";
				GUI.skin.label.fontSize = 60;
				Vector2 res = GUI.skin.label.CalcSize(new GUIContent(wel));
				drawLable(wel,60,(int)curv.x+20,(int)curv.y,(int)res.x,(int)res.y,2,colWhite);

				userName=CryptoPlayerPrefs.GetString("userName");
				if(string.IsNullOrEmpty(userName))
					userName = smartLanguages.getText("ZiggyRoad.EnterName");
				else if(userName.Contains("<unknown>"))
					userName = smartLanguages.getText("ZiggyRoad.EnterName");

				drawField(ref userName,60,(int)curv.x+20+10+(int)res.x,(int)curv.y,(int)curv.z,(int)res.y,1,colWhite);
			
				kiiCloudScript.updateUsername(userName);
				
				string fixserver = kiiCloudScript.serverSavedFixedMessage;			
				GUI.skin.label.fontSize = 46;
				Vector2 fres = GUI.skin.label.CalcSize(new GUIContent(fixserver));
				drawLable(fixserver,46,(int)curv.x+4,(int)curv.y+(int)res.y+15,(int)curv.z,(int)fres.y+50,1,colWhite);
				
				curv = animMessageVect(rectWelcBox2S,rectWelcBox2);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxO);
			
				string giftString = updateGift();
				curv = animMessageVect(rectWelcGiftS,rectWelcGift);
				GUI.skin.label.fontSize = 60;
				Vector2 giftLabelSize = GUI.skin.label.CalcSize(new GUIContent(smartLanguages.getText("ZiggyRoad.Gift")));
				drawLable(smartLanguages.getText("ZiggyRoad.Gift"),60,(int)curv.x,(int)curv.y,(int)giftLabelSize.x,(int)giftLabelSize.y,1,colWhite);
											
				curv = animMessageVect(rectWelcClaimS,rectWelcClaim);
				if(giftStatus == GIFT.CAN_CLAIM)
				{
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),giftString,styleButtonClaim))
					{					
						kiiCloudScript.kiiEventGift();
						giftScript.startGift(3);
					}
				}
				else
				{
  					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),giftString,styleButtonClaim))
					{  			
					}
				}
				
				if(loginScript.loginStatus==LOGIN_STATUS.LOGGEDIN || loginScript.loginStatus==LOGIN_STATUS.NOINTERNET)
				{
					curv = animMessageVect(rectWelcContS,rectWelcCont);
					styleButtonEarn.fontSize = 60;
					styleButtonEarn.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.5f + Mathf.PingPong(Time.time*0.7f, 1.0f));
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Continue"),styleButtonEarn))
					{          
				        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						giftScript.stopGift();
					}
					styleButtonEarn.normal.textColor = new Color(1.0f, 1.0f, 1.0f,1);
					styleButtonEarn.fontSize = 50;
				}
				else
				{
					curv = animMessageVect(rectWelcContS,rectWelcCont);
					styleButtonEarn.fontSize = 60;
					styleButtonEarn.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.5f + Mathf.PingPong(Time.time*0.7f, 1.0f));
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.PleaseWaitSkip"),styleButtonEarn))
					{          
				        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						giftScript.stopGift();
					}
					styleButtonEarn.normal.textColor = new Color(1.0f, 1.0f, 1.0f,1);
					styleButtonEarn.fontSize = 50;
				}
				return;
			}
			//MESSAGE BONUS GAME 1
			else if (messOn == 11)
			{
				displayBonusGameMessage(1);
				return;
			}
			//MESSAGE BONUS GAME 2
			else if (messOn == 12)
			{
				displayBonusGameMessage(2);
				return;
			}
			//MESSAGE BONUS GAME 3
			else if (messOn == 13)
			{
				displayBonusGameMessage(3);
				return;
			}
			//WAIT UNTIL LOGIN GIFT
			else if (messOn == 15)
			{
				//CHECK IF STILL LOGGINING UP
				if(gameStatus != GAMEMODE.MAIN_MENU && gameStatus != GAMEMODE.FINISHED_GAME)
					messOn = -1;
			}
			//DISPLAY PURCHASE MESSAGE
			else if (messOn == 30)
			{				
				purchaseTap =0;
				//BACKGROUND
				curv = animMessageVect(rectPurchasePopupBoxS,rectPurchasePopupBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessagePurchase);
					
				//MENU
				if(GUI.Button(new Rect(708,0,60,60),string.Empty))
				{
					purchaseTap =9;
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					messOn = -1;
					return;
				}		
				
				//BUY 1
				//cost
				curv = animMessageVect(rectPurchasePopupBuy1S,rectPurchasePopupBuy1);
				drawLable(smartLanguages.getText("ZiggyRoad.IAP1"),45,(int)curv.x,(int)curv.y-10,(int)curv.z,(int)curv.w,0,colWhite);
				drawLable(inAppScript.getInAppProductPrice(0),40,548,(int)curv.y+(int)curv.w-80,150,90,2,colYellow);
				if(GUI.Button(new Rect(0,curv.y,688,curv.w),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					inAppScript.makeInAppPurchase(inAppScript.productIdentifiers[0]);
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventIAP(inAppScript.productIdentifiers[0]);
					messOn = 9;
					return;
				}
			
				//BUY 2
				//cost
				curv = animMessageVect(rectPurchasePopupBuy2S,rectPurchasePopupBuy2);
				drawLable(smartLanguages.getText("ZiggyRoad.IAP2"),45,(int)curv.x,(int)curv.y-10,(int)curv.z,(int)curv.w,0,colWhite);
				drawLable(inAppScript.getInAppProductPrice(1),40,548,(int)curv.y+(int)curv.w-90,150,90,2,colYellow);
				if(GUI.Button(new Rect(0,curv.y,768,curv.w),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					inAppScript.makeInAppPurchase(inAppScript.productIdentifiers[1]);
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventIAP(inAppScript.productIdentifiers[1]);
					messOn = 9;
					return;
				}
				
				//BUY 3
				//cost
				curv = animMessageVect(rectPurchasePopupBuy3S,rectPurchasePopupBuy3);
				drawLable(smartLanguages.getText("ZiggyRoad.IAP3"),45,(int)curv.x,(int)curv.y-10,(int)curv.z,(int)curv.w,0,colWhite);
				drawLable(inAppScript.getInAppProductPrice(2),40,548,(int)curv.y+(int)curv.w-90,150,90,2,colYellow);
				if(GUI.Button(new Rect(0,curv.y,768,curv.w),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					inAppScript.makeInAppPurchase(inAppScript.productIdentifiers[2]);
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventIAP(inAppScript.productIdentifiers[2]);
					messOn = 9;
					return;
				}
				
				//BUY 4
				//cost
				curv = animMessageVect(rectPurchasePopupBuy4S,rectPurchasePopupBuy4);
				drawLable(smartLanguages.getText("ZiggyRoad.IAP4"),45,(int)curv.x,(int)curv.y-10,(int)curv.z,(int)curv.w,0,colWhite);
				drawLable(inAppScript.getInAppProductPrice(3),40,548,(int)curv.y+(int)curv.w-90,150,90,2,colYellow);
				if(GUI.Button(new Rect(0,curv.y,768,curv.w),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					inAppScript.makeInAppPurchase(inAppScript.productIdentifiers[3]);
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventIAP(inAppScript.productIdentifiers[3]);
					messOn = 9;
					return;
				}
				
				//BUY 5
				//cost
				curv = animMessageVect(rectPurchasePopupBuy5S,rectPurchasePopupBuy5);
				drawLable(smartLanguages.getText("ZiggyRoad.IAP5"),45,(int)curv.x,(int)curv.y-10,(int)curv.z,(int)curv.w,0,colWhite);
				drawLable(inAppScript.getInAppProductPrice(4),40,548,(int)curv.y+(int)curv.w-90,150,90,2,colYellow);
				if(GUI.Button(new Rect(0,curv.y,768,curv.w),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					inAppScript.makeInAppPurchase(inAppScript.productIdentifiers[4]);
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventIAP(inAppScript.productIdentifiers[4]);
					messOn = 9;
					return;
				}
				
			return;
			}
			//GAME OVER FINISHED
			else if(messOn == 40)
			{
				messOn = -1;
				finishGameOver();
				return;
			}
			//FAIL CONNECT TO INTERNET
			else if(messOn == 42)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.NeedInternet"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Continue"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
					loginScript.internetIsOn = false;
					setGameStatus(GAMEMODE.MAIN_MENU);
				}
				return;
			}
			//MESSAGE FB SHARE
			else if(messOn == 50)
			{
				if(socialScript.socialPostFinished==SOCIAL_STATUS.SHARE_FAIL)
				{
					messAnimPos = 0;
					messOn = 51;	
				}
				else if(socialScript.socialPostFinished==SOCIAL_STATUS.SHARE_OK)
				{
					messAnimPos = 0;
					messOn = 52;
				}					
			}
			//MESSAGE FB SHARE FAIL
			else if(messOn == 51)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.ShareFailed"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
													
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOn = -1;
				}					
			}
			//MESSAGE FB SHARE OK
			else if (messOn == 52)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.YouEarnedACoin"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					
					coins += 10;
					CryptoPlayerPrefs.SetInt("coins", coins);
					CryptoPlayerPrefs.Save();

					if(gameStatus==GAMEMODE.FINISHED_GAME)
					    kiiCloudScript.kiiEventPressedShare();
					else
					    kiiCloudScript.kiiEventEarnPressedShare();
					messOn = -1;
				}					
			}
			//POPUPS
			else if(messOn == 60)
			{
				//1st ChartBoost Video
				if(chartboostGameScript.shownRVideo == 2)
				{
					//REWARD CHOICE
					coins += 50;
					CryptoPlayerPrefs.SetInt("coins", coins);
			        CryptoPlayerPrefs.Save();
						
					gameMusicScript.muteMusic(false);
					messOn = -1;
					//DELETE FOR CACHE
					chartboostGameScript.cacheRVideo();					
				}
				//2nd ChartBoost Video
				if(chartboostGameScript.shownRVideo == 3)
				{
					gameMusicScript.muteMusic(false);
					//DELETE FOR CACHE
					chartboostGameScript.cacheRVideo();					

					messOn = -1;
				}				
			}
			//FB REFER SHARE
			else if(messOn == 100)
			{
				facebookScript.numFriendsInvited = -1;
				facebookScript.requestFriendsPlayGame();
				messOn = 101;
				return;
			}
			//FB REFER SHARE CHECKING
			else if(messOn == 101)
			{
				if(facebookScript.numFriendsInvited != -1)
				{
					if(facebookScript.numFriendsInvited == 0)
						messOn = 102;
					else
						messOn = 103;
				}
				return;
			}
			//FB REFER SHARE FAILED
			else if(messOn == 102)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.NoFriendsInvited"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
													
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
				return;
			}
			//FB REFER SHARE OK
			else if(messOn == 103)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				if(facebookScript.numFriendsInvited==1)
					drawLable(smartLanguages.getText("ZiggyRoad.YouEarnedACoin"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
				else
				{
					drawLable(smartLanguages.getText("ZiggyRoad.YouEarned")+" "+facebookScript.numFriendsInvited.ToString()+" "+smartLanguages.getText("ZiggyRoad.Coins"),60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
				}															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
					kiiCloudScript.kiiEventEarnPressedRefer();
					coins += facebookScript.numFriendsInvited*10;
					
				   	CryptoPlayerPrefs.SetInt("coins", coins);
			        CryptoPlayerPrefs.Save();


			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}	
				return;
			}			
			else if(messOn == 499)
			{
				drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(smartLanguages.getText("ZiggyRoad.CoinsToRemoveAds"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessCancelS,rectMessCancel);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Cancel"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOff = true;
				}
				curv = animMessageVect(rectMessPurchaseS,rectMessPurchase);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Purchase"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					if(coins>=500)
					{
						coins -= 500;
						CryptoPlayerPrefs.SetInt("coins", coins);
						adsIsOn = 0;
						CryptoPlayerPrefs.SetInt("adsIsOn", adsIsOn);
						CryptoPlayerPrefs.Save();
						
						messOn = -1;
					}
					else
					{
						messOn = -1;
						setGameStatus(GAMEMODE.EARN);
					}
				}
			}
			//GAMEPLAY MESSAGE
			else if(messOn == 500)
			{
				string guistring = string.Empty;
				if(gameType == GAMETYPE.NORMAL || gameType == GAMETYPE.STORMY)
				{
#if (UNITY_IPHONE || UNITY_ANDROID)
					guistring = smartLanguages.getText("ZiggyRoad.NormalGameHelp");
#else					
					guistring = smartLanguages.getText("ZiggyRoad.NormalGameHelp");
#endif
				}
				else if(gameType == GAMETYPE.BONUS1)
				{
					guistring = smartLanguages.getText("ZiggyRoad.BonusGame1Help");
				}
				else if(gameType == GAMETYPE.BONUS2)
				{
					guistring = smartLanguages.getText("ZiggyRoad.BonusGame2Help");
				}
				else if(gameType == GAMETYPE.BONUS3)
				{
					guistring = smartLanguages.getText("ZiggyRoad.BonusGame3Help");
				}
			    drawMessageBox();
				curv = animMessageVect(rectMessTextS,rectMessText);
				drawLable(guistring,60,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
															
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.Ok"),styleButtonEarn))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					messOn = -1;
					waitUp = true;
					resetGame();
					startGame(false);
					gameStatus = GAMEMODE.PLAYING_GAME;
				}
			}
			else if(messOn == 600)
			{
				Vector4 start = new Vector4(rectMessBoxOKS.x, rectMessBoxOKS.y, rectMessBoxOKS.width, rectMessBoxOKS.height);
				Vector4 end = new Vector4(rectMessBoxOK.x, rectMessBoxOK.y, rectMessBoxOK.width, rectMessBoxOK.height);
				
				Vector4 curv2 = Vector4.Lerp(start,end,messAnimPos);
								
				GUI.DrawTexture(new Rect(curv2.x+25,curv2.y+75,curv2.z-50,curv2.w-180),imageMessageBox);

				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x-200,curv.y-200,curv.z+400,curv.w-15),smartLanguages.getText("ZiggyRoad.Leaderboards"),styleButtonEarn))
				{
					messOn=-1;
					gameCenterScript.showLeaderboards();
				}
				curv = animMessageVect(rectMessButtonS,rectMessButton);
				if(GUI.Button(new Rect(curv.x-200,curv.y-200+90,curv.z+400,curv.w-15),smartLanguages.getText("ZiggyRoad.Achievements"),styleButtonEarn))
				{
					messOn=-1;
					gameCenterScript.showAchievements();
				}
			}
			//END MESSAGE
			return;
		}
		else
		{
			//ANIMATE HUD OUT
			hudAnimPos += Time.deltaTime / 1.0f;
			if(hudAnimPos>1.0f)
				hudAnimPos = 1.0f;
		}
		////////////////////////////////////////////////////////////////////////////////////////////////
		////// MENU HUD ////////////////////////////////////////////////////////////////
		switch (gameStatus)
		{		
		case GAMEMODE.MAIN_MENU:
			cameraMain.GetComponent<SmoothFollow>().target = null;															//REMOVE FOLLOW FROM CAMERA
			if(loginScript.loMessOn != -1)
				return;

			GUI.color = Color.white;
			{
				if(showGameSelect==false)
				{
					curv = animHudVect(rectLogoS,rectLogo);
					GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageLogo);

					curv = animHudVect(rectMenuBox3S,rectMenuBox3);
					GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxGreen);

					curv = animHudVect(rectMenuBox2S,rectMenuBox2);
					GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxOrange);
					
					curv = animHudVect(rectMenuBoxS,rectMenuBox);
					GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageTap2Play);

					GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.5f + Mathf.PingPong(Time.time*0.7f, 1.0f));
					curv = animHudVect(rectTap2PlayS,rectTap2Play);
					drawLable(smartLanguages.getText("ZiggyRoad.TapHere"),70,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
					if(GUI.Button(new Rect(0,200,768,650),string.Empty))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioLevelSelect,true,0.0f);
				        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						setGameType(GAMETYPE.NORMAL,true);	//NORMAL = 0
						resetGame();
						startGame(true);	//NEW GAME = TRUE
						return;
					}
				
					GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

					curv = animHudVect(rectTimesPlayedLabelS,rectTimesPlayedLabel);
					drawLable(smartLanguages.getText("ZiggyRoad.TimesPlayed"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
			
					curv = animHudVect(rectTimesPlayedS,rectTimesPlayed);
					drawLable(timesPlayed.ToString(),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colYellow);	
				
					curv = animHudVect(rectBestScoreLabelS,rectBestScoreLabel);
					drawLable(smartLanguages.getText("ZiggyRoad.BestScore"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
			
					curv = animHudVect(rectBestScoreS,rectBestScore);
					drawLable(bestScore.ToString(),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colYellow);	
				
					curv = animHudVect(rectSoundS,rectSound);
					Texture2D curimg;
					if(soundIsOn==1)
						curimg = imageSound;
					else
						curimg = imageNoSound;
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),curimg))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						if(soundIsOn==1)
						{
							soundIsOn = 0;
						}
						else
						{
							soundIsOn = 1;																	
						}
						CryptoPlayerPrefs.SetInt("soundIsOn", soundIsOn);
					    CryptoPlayerPrefs.Save();
						return;
					}
					curv = animHudVect(rectMusicS,rectMusic);
					if(musicIsOn==1)
						curimg = imageMusic;
					else
						curimg = imageNoMusic;
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),curimg))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						if(musicIsOn==1)
						{
							gameMusicScript.muteMusic(true);
							musicIsOn = 0;
						}
						else
						{
							musicIsOn = 1;
							gameMusicScript.muteMusic(false);
							gameMusicScript.startMainMenuMusic(true);
						}
						CryptoPlayerPrefs.SetInt("musicIsOn", musicIsOn);
					    CryptoPlayerPrefs.Save();
						return;
					}
					curv = animHudVect(rectAboutS,rectAbout);
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageAbout))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						setGameStatus(GAMEMODE.ABOUT);
						return;
					}	
					curv = animHudVect(rectNoAdsS,rectNoAds);
					if(adsIsOn==1)
					{
						curimg = imageNoAds;
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),curimg))
						{
							if(adsIsOn==1)
							{
						        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
								#if (UNITY_IPHONE || UNITY_ANDROID)
								ageGateScript.startAgeGate(30);
								#else
								ageGateScript.startAgeGate(30);
								#endif
							}
							return;
						}
					}
				
					curv = animHudVect(rectPurchaseS,rectPurchase);
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imagePurchase))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						setGameStatus(GAMEMODE.PURCHASE_VEHICLE);
						return;
					}

					curv = animHudVect(rectGameCenterS,rectGameCenter);
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageGameCenter))
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						messOn = 600;
						return;
					}
				}
				else
				{
					curv = animHudVect(rectMessBoxOKS,rectMessBoxOK);
					GUI.DrawTexture(new Rect(curv.x+50,curv.y-200,curv.z-100,curv.w+150),imageMessageBox);					
				
					drawLable(smartLanguages.getText("ZiggyRoad.GameType"),60,(int)curv.x+50+10,(int)curv.y-200+20,(int)curv.z-100-20,80,0,rcol);
					bool normalGamePressed = false;
					curv = animHudVect(rectNormGame1S,rectNormGame1);			
					styleButtonEarn.normal.textColor = Color.Lerp(bcol2, rcol, Mathf.PingPong(Time.time*0.5f, 1.0f));
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.NormalGame"),styleButtonEarn))
					{
						normalGamePressed = true;
					}
					styleButtonEarn.normal.textColor = Color.white;
					if(normalGamePressed==true)
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						setGameType(GAMETYPE.NORMAL,false);	//NORMAL = 0 - dont show message
						resetGame();
						startGame(true);	//NEW GAME = TRUE
						return;
					}
				
					bool stormyGamePressed = false;
					curv = animHudVect(rectNormGame2S,rectNormGame2);			
					if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.StormyGame"),styleButtonEarn))
					{
						stormyGamePressed = true;
					}
					if(stormyGamePressed==true)
					{
						gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
						setGameType(GAMETYPE.STORMY,true);
						resetGame();
						startGame(true);	//NEW GAME = TRUE
						return;
					}

					curv = animHudVect(rectBonusGame1S,rectBonusGame1);
					int timesLeft = BONUS_PLAYS1-timesPlayed;
					if(timesLeft<=0 || bonus1IsOn==1)
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame"),styleButtonEarn))
						{
							gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);							
							setGameType(GAMETYPE.BONUS1,true);	//BONUS1 = 1
							//KII CLOUD ANALYTIC
			                kiiCloudScript.kiiEventPlayBonus1();
							resetGame();
							startGame(true);	//NEW GAME = TRUE
							return;
						}
					}
					else
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame")+" : "+timesLeft.ToString(),styleButtonEarn))
						{
							gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
							if(bonus1IsOn==1)
							{
								setGameType(GAMETYPE.BONUS1,true);	//BONUS1 = 1
								//KII CLOUD ANALYTIC
				                kiiCloudScript.kiiEventPlayBonus1();
								resetGame();
								startGame(true);	//NEW GAME = TRUE
								return;
							}
							else
							{
								messOn = 11;	//DISPLAY MESSAGE BONUS 1
								return;
							}
						}
					}

					curv = animHudVect(rectBonusGame2S,rectBonusGame2);
					timesLeft = BONUS_PLAYS2-timesPlayed;
					if(timesLeft<=0 || bonus2IsOn==1)
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame2"),styleButtonEarn))
						{
					        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
							setGameType(GAMETYPE.BONUS2,true);	//BONUS2 = 2
							//KII CLOUD ANALYTIC
		                    kiiCloudScript.kiiEventPlayBonus2();
							resetGame();
							startGame(true);	//NEW GAME = TRUE
							return;
						}
					}
					else
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame2")+" : "+timesLeft.ToString(),styleButtonEarn))
						{
					        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
							if(bonus2IsOn==1)
							{
								setGameType(GAMETYPE.BONUS2,true);	//BONUS2 = 2
								//KII CLOUD ANALYTIC
				                kiiCloudScript.kiiEventPlayBonus2();
								resetGame();
								startGame(true);	//NEW GAME = TRUE
								return;
							}
							else
							{
								messOn = 12;	//DISPLAY MESSAGE BONUS 2
								return;
							}
						}
					}
				
					curv = animHudVect(rectBonusGame3S,rectBonusGame3);
					timesLeft = BONUS_PLAYS3-timesPlayed;
					if(timesLeft<=0 || bonus3IsOn==1)
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame3"),styleButtonEarn))
						{
					        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
							setGameType(GAMETYPE.BONUS3,true);	//BONUS3 = 3
							//KII CLOUD ANALYTIC
			                kiiCloudScript.kiiEventPlayBonus3();
							resetGame();
							startGame(true);	//NEW GAME = TRUE
							return;
						}
					}
					else
					{
						if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),smartLanguages.getText("ZiggyRoad.BonusGame3")+" : "+timesLeft.ToString(),styleButtonEarn))
						{
					        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
							if(bonus3IsOn==1)
							{
								setGameType(GAMETYPE.BONUS3,true);	//BONUS3 = 3
								//KII CLOUD ANALYTIC
				                kiiCloudScript.kiiEventPlayBonus3();
								resetGame();
								startGame(true);	//NEW GAME = TRUE
								return;
							}
							else
							{
								messOn = 13;	//DISPLAY MESSAGE BONUS 3
								return;
							}
						}

					}
				
				}
			}
			break;	 		
		case GAMEMODE.PLAYING_GAME:
			////////////////////////////////////////////////////////////////////////////////////////////////
			////// PLAYING GAME HUD ////////////////////////////////////////////////////////////////
			
			cameraMain.GetComponent<SmoothFollow>().target = player_modelObj.model.transform;														//RESTORE FOLLOW TO CAMERA
			
			curv = animHudVect(rectGameScoreS,rectGameScore);

			GUI.DrawTexture(new Rect(curv.x-10,curv.y-30,curv.z,curv.w),imageMessageBoxGreen);
			
			int gscore = score + bonusScore;
			drawLable(gscore.ToString(),60,(int)rectGameScore.x+40,(int)rectGameScore.y-30,(int)rectGameScore.width,(int)rectGameScore.height,1,Color.white);
			
			//DISPLAY HEARTS AND TYRES
			float tyreadjust = 0.0f;
			float heartadjust = 0.0f;
			float extraadjust = 0.0f;
			if(tyres!=0)
			{
				tyreadjust = -12.0f;
				heartadjust = -8.0f;
				extraadjust = -5.0f;
			}
			curv = animHudVect(rectGameHeartS,rectGameHeart);
			if(lives>0)
			    GUI.DrawTexture(new Rect(curv.x,curv.y+tyreadjust,curv.z+extraadjust,curv.w+extraadjust),imageHeart);
			if(lives>1)
				GUI.DrawTexture(new Rect(curv.x+40+4,curv.y+tyreadjust,curv.z+extraadjust,curv.w+extraadjust),imageHeart);
			if(lives>2)
				GUI.DrawTexture(new Rect(curv.x+40+4+40+4,curv.y+tyreadjust,curv.z+extraadjust,curv.w+extraadjust),imageHeart);
			if(lives>3)
				GUI.DrawTexture(new Rect(curv.x+40+4+40+4+40+4,curv.y+tyreadjust,curv.z+extraadjust,curv.w+extraadjust),imageHeart);
			curv = animHudVect(rectGameTyreS,rectGameTyre);
			if(tyres>0)
			GUI.DrawTexture(new Rect(curv.x,curv.y+tyreadjust+heartadjust,curv.z+extraadjust,curv.w+extraadjust),imageTyre);
			if(tyres>1)
				GUI.DrawTexture(new Rect(curv.x+40+4,curv.y+tyreadjust+heartadjust,curv.z+extraadjust,curv.w+extraadjust),imageTyre);
			if(tyres>2)
				GUI.DrawTexture(new Rect(curv.x+40+4+40+4,curv.y+tyreadjust+heartadjust,curv.z+extraadjust,curv.w+extraadjust),imageTyre);
			if(tyres>3)
				GUI.DrawTexture(new Rect(curv.x+40+4+40+4+40+4,curv.y+tyreadjust+heartadjust,curv.z+extraadjust,curv.w+extraadjust),imageTyre);
		//////END DISPLAY TYRES

			curv = animHudVect(rectGameScoreS,rectGameScore);
			GUI.DrawTexture(new Rect(0,curv.y+120,curv.z/2,curv.w),imageMessageBoxOrange);
			GUI.DrawTexture(new Rect(126,curv.y+42+5+120,40,40),imageBalloon);
			drawLable(coins.ToString(),60,33,(int)rectGameScore.y+120-30,(int)rectGameScore.width,(int)rectGameScore.height,1,Color.white);
			break;
		case GAMEMODE.FINISHED_GAME:
			////////////////////////////////////////////////////////////////////////////////////////////////
			////// FINISHED GAME HUD ////////////////////////////////////////////////////////////////
			balloonParticle.particleEmitter.minEmission = coins;
			balloonParticle.particleEmitter.maxEmission = coins;

			balloonParticle.SetActive(true);

			int gscore2 = score + bonusScore;
			//TAKING SCREEN SHOT
			if(takingScreenShot!=0 && takingScreenShot!=10)
			{
				if(takingScreenShot==3)
				{
					shareTexture = new Texture2D(Screen.width,Screen.height);
			    	shareTexture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
					shareTexture.Apply();
				}
				takingScreenShot++;
				return;
			}
			if(takingScreenShot==10)
			{
				takingScreenShot=0;
				
				setGameType(gameType,true);	//REFRESH - FINISH GAME
				
				//REFRESH CAMERA MOVEMENT
				cameraBWStatus = CAMERA.BW_OFF;
				cameraVelocity = Vector3.zero;
				cameraMain.transform.localPosition = cameraStartPosV;
				cameraMain.transform.eulerAngles = cameraStartRotV;					
			}
			else
			{
				if(messOn == 15)
					return;
				
				//DISPLAY STARS
				int stars = (gscore2-30) / 10;

				if(stars>21)
					stars=21;
				int starXOffset = 0;
				float gsize;
				int starYpos; 
				if(stars<7)
				{
					gsize = 100;
					starYpos = (int)rectGameOverGoldStar.y;
				}
				else if(stars<14)
				{
					gsize = 75;
					starYpos = (int)rectGameOverGoldStar.y-33;
					starXOffset = 5;
				}
				else 
				{
					gsize = 50;
					starYpos = (int)rectGameOverGoldStar.y-66;
					starXOffset = 10;
				}
				
				int incGS = 110;
				int mxInc = 10;
			
				curv = animHudVect(rectGameOverGoldStarS,rectGameOverGoldStar);
			
				int i;
				int l2;
				int mult;
				int wmult;
				for(i=0; i<7;i++)
				{
					l2 = stars;
					if(l2>7)
						l2 = 7;
					mult = l2*incGS;
					wmult = (384-mult/2)+7;
					if(i<stars)
						GUI.DrawTexture(new Rect(starXOffset+wmult+i*incGS,starYpos,gsize,gsize),imageGoldStar);
					else
						break;
				}
				for(i=7; i<14;i++)
				{
					l2 = stars;
					if(l2>14)
						l2 = 14;
					mult = l2*incGS;
					if(i<stars)
						GUI.DrawTexture(new Rect(starXOffset+mxInc+(i-7)*incGS,starYpos+incGS,gsize,gsize),imageGoldStar);
					else
						break;
				}
				for(i=14; i<stars;i++)
				{
					l2 = stars;
					if(l2>21)
						l2 = 21;
					mult = l2*incGS;
					if(i<stars)
						GUI.DrawTexture(new Rect(starXOffset+mxInc+(i-14)*incGS,starYpos+incGS*2,gsize,gsize),imageGoldStar);
					else
						break;
				}
				//////DISPLAY STARS

				//DISPLAY OPTIONS
				curv = animHudVect(rectGameOverRetryBoxS,rectGameOverRetryBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxGreen);
				curv = animHudVect(rectGameOverShareBoxS,rectGameOverShareBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxOrange);
				curv = animHudVect(rectGameOverMenuBoxS,rectGameOverMenuBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxRed);
				curv = animHudVect(rectGameOverScoreBoxS,rectGameOverScoreBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxBlue);
				curv = animHudVect(rectGameOverBestScoreBoxS,rectGameOverBestScoreBox);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxPurple);
				
				//DISPLAY SCORE
				curv = animHudVect(rectGameOverScoreLabelS,rectGameOverScoreLabel);
				drawLable(smartLanguages.getText("ZiggyRoad.Score"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
			
				curv = animHudVect(rectGameOverScoreS,rectGameOverScore);
				drawLable(gscore2.ToString(),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colYellow);	
				
				//DISPLAY BESTSCORE
				curv = animHudVect(rectGameOverBestScoreLabelS,rectGameOverBestScoreLabel);
				drawLable(smartLanguages.getText("ZiggyRoad.BestScore"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
			
				curv = animHudVect(rectGameOverBestScoreS,rectGameOverBestScore);
				drawLable(bestScore.ToString(),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colYellow);	
			
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.5f + Mathf.PingPong(Time.time*0.7f, 1.0f));
				//RETRY
				curv = animHudVect(rectGameOverRetryS,rectGameOverRetry);
			
				drawLable(smartLanguages.getText("ZiggyRoad.Retry"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
				if(GUI.Button(new Rect(rectGameOverRetry.x,rectGameOverRetry.y,rectGameOverRetry.width,rectGameOverRetry.height),string.Empty))
			        {
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);						
					balloonParticle.SetActive(false);
					//REFRESH VEHICLE
					if(isTestDrive)
					{
						isTestDrive = false;
					    selectedVehicle = 0;
				    	createPlayer();					    		
					}
					chartboostGameScript.showAdd();
					
					//KII CLOUD ANALYTIC
				    if(gameType == GAMETYPE.NORMAL || gameType == GAMETYPE.STORMY)
						kiiCloudScript.kiiEventPlay();
					else if(gameType == GAMETYPE.BONUS1)
						kiiCloudScript.kiiEventPlayBonus1();
					else if(gameType == GAMETYPE.BONUS2)
						kiiCloudScript.kiiEventPlayBonus2();
					else if(gameType == GAMETYPE.BONUS3)
						kiiCloudScript.kiiEventPlayBonus3();
													
					resetGame();
					startGame(true);	//NEW GAME = TRUE
					return;
				}				
				//SHARE
				GUI.color = new Color(1.0f, 1.0f, 1.0f,1);
				curv = animHudVect(rectGameOverShareS,rectGameOverShare);
				drawLable(smartLanguages.getText("ZiggyRoad.Share"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
				if(GUI.Button(new Rect(rectGameOverShare.x,rectGameOverShare.y,rectGameOverShare.width,rectGameOverShare.height),string.Empty))
				{
					gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);

					balloonParticle.SetActive(false);
					
					string username = kiiCloudScript.kiiUsername;
					string message;
					if(string.IsNullOrEmpty(username) || username == "<unknown>")
						message = smartLanguages.getText("ZiggyRoad.IScored")+" "+gscore2.ToString()+" "+smartLanguages.getText("ZiggyRoad.OnZiggyRoad")+"\n\niOS\nhttp://ios.app.example/get\nAndroid\nhttp://android.app.example/get";
					else
						message = username+" "+smartLanguages.getText("ZiggyRoad.Scored")+" "+gscore2.ToString()+" "+smartLanguages.getText("ZiggyRoad.OnZiggyRoad")+"\n\niOS\nhttp://ios.app.example/get\nAndroid\nhttp://android.app.example/get";
					
					string url = string.Empty;
					messOn = 50;	//MESSAGE FB SHARE 
									
					socialScript.postToSocial(message,url,shareTexture);
					return;
				}
				//MENU
				curv = animHudVect(rectGameOverMenuS,rectGameOverMenu);
				drawLable(smartLanguages.getText("ZiggyRoad.Menu"),50,(int)curv.x,(int)curv.y,(int)curv.z,(int)curv.w,0,colWhite);
				if(GUI.Button(new Rect(rectGameOverMenu.x,rectGameOverMenu.y,rectGameOverMenu.width,rectGameOverMenu.height),string.Empty))
				{
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					balloonParticle.SetActive(false);
					//REFRESH VEHICLE
					if(isTestDrive)
					{
						isTestDrive = false;
						selectedVehicle = 0;
						createPlayer();
					}
					resetGame();
					waitUp = true;
					setGameStatus(GAMEMODE.MAIN_MENU);
					return;
				}
			}
			break;
		case GAMEMODE.PURCHASE_VEHICLE:
			////////////////////////////////////////////////////////////////////////////////////////////////
			////// PURCHASE VEHICLE HUD ////////////////////////////////////////////////////////////////
			//Deactivate the script if want to disable SmoothFollow function on camera
			cameraMain.GetComponent<SmoothFollow>().target = null;															//REMOVE FOLLOW FROM CAMERA

			//DISPLAY NORMAL CAMERA
			RenderSettings.ambientLight = new Color(0.5647059f,0.5647059f,0.5647059f);
			cameraMain.camera.backgroundColor = new Color(0.8470589f, 1.0f, 0.2274510f);	//REALLY GREEN.
			carHeadlights.SetActive(false);
			mainLight.SetActive(true);
			cameraMain.transform.localPosition = cameraPosV[1];
			cameraMain.transform.eulerAngles = cameraRotV[1];
			//DISPLAY NORMAL CAMERA END
			
            if(selectedVehicle < selectList.Count-1)
			{
				curv = animHudVect(rectPurchaseLeftArrowS,rectPurchaseLeftArrow);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageLeftArrow))
				{
					purchaseTap= 9;
					selectVehicleU();							
					return;
				}
			}
			if(selectedVehicle > 0)
			{
				curv = animHudVect(rectPurchaseRightArrowS,rectPurchaseRightArrow);
				if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageRightArrow))
				{
					purchaseTap= 9;
					selectVehicleD();							
					return;
				}
			}

		//DISPLAY TITLE
			curv = animHudVect(rectPurchaseTitleBoxS,rectPurchaseTitleBox);
			GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBoxGreen);
			drawLable(smartLanguages.getText("ZiggyRoad.SelectVehicle"),50,(int)curv.x-20,(int)curv.y+10,(int)curv.z,(int)curv.w,0,colWhite);

		
		//DISPLAY MENU
			curv = animHudVect(rectPurchaseExitS,rectPurchaseExit);
			if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageHome))
			{
				purchaseTap = 9;
				cameraMain.GetComponent<SmoothFollow>().target = player_modelObj.model.transform;														//RESTORE FOLLOW TO CAMERA
				gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
				selectedVehicle = oldSelectedVehicle;
				deleteSelectVehicles();
				waitUp = true;
				setGameStatus(GAMEMODE.MAIN_MENU);
				return;
			}

			//CHECK IF YOU CAN USE
			bool cp = checkIfPurchased(selectedVehicle.ToString());		

			//DISPLAY MIGHT
			curv = animHudVect(rectPurchaseHeartsS,rectPurchaseHearts);
			GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBox);
			drawLable(smartLanguages.getText("ZiggyRoad.Strength"),70,(int)curv.x,(int)curv.y-35,(int)curv.z,(int)curv.w,0,colWhite);
			if(gameModels.vechicleStrength[selectedVehicle]>0)
				GUI.DrawTexture(new Rect(curv.x+25,curv.y+80,60,60),imageHeart);
			if(gameModels.vechicleStrength[selectedVehicle]>1)
				GUI.DrawTexture(new Rect(curv.x+25+60,curv.y+80,60,60),imageHeart);
			if(gameModels.vechicleStrength[selectedVehicle]>2)
				GUI.DrawTexture(new Rect(curv.x+25+60+60,curv.y+80,60,60),imageHeart);
			if(gameModels.vechicleStrength[selectedVehicle]>3)
				GUI.DrawTexture(new Rect(curv.x+25+60+60+60,curv.y+80,60,60),imageHeart);
			
			//DISPLAY SPEED
			curv = animHudVect(rectPurchaseSpeedS,rectPurchaseSpeed);
			GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageMessageBox);
			drawLable(smartLanguages.getText("ZiggyRoad.Speed"),70,(int)curv.x,(int)curv.y-35,(int)curv.z,(int)curv.w,0,colWhite);
			if(gameModels.vechicleTyre[selectedVehicle]>0)
				GUI.DrawTexture(new Rect(curv.x+25,curv.y+80,60,60),imageTyre);
			if(gameModels.vechicleTyre[selectedVehicle]>1)
				GUI.DrawTexture(new Rect(curv.x+25+60,curv.y+80,60,60),imageTyre);
			if(gameModels.vechicleTyre[selectedVehicle]>2)
				GUI.DrawTexture(new Rect(curv.x+25+60+60,curv.y+80,60,60),imageTyre);
			if(gameModels.vechicleTyre[selectedVehicle]>3)
				GUI.DrawTexture(new Rect(curv.x+25+60+60+60,curv.y+80,60,60),imageTyre);


		//DISPLAY CUR IMAGE
			if(cp == true)
			{

				if(purchaseTap==1)
				{
			        cameraMain.GetComponent<SmoothFollow>().target = player_modelObj.model.transform;														//RESTORE FOLLOW TO CAMERA
			        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
					createPlayer();
					deleteSelectVehicles();
					
					//KII CLOUD ANALYTIC
					kiiCloudScript.kiiEventSelectedVehicle(selectedVehicle);
					
					waitUp = true;
					setGameStatus(GAMEMODE.MAIN_MENU);	
				}					
			}
			else
			{
				GUI.color = new Color(1.0f, 1.0f, 1.0f,0.9f);
				curv = animHudVect(rectPurchasePadlockS,rectPurchasePadlock);
				GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imagePadlock);
				GUI.color = new Color(1.0f, 1.0f, 1.0f,1.0f);			
				if(purchaseTap==1)
				{
				    purchaseTap =9;
					ageGateScript.startAgeGate(30);
					return;
				}
			}
			break;
		case GAMEMODE.EARN:
			////////////////////////////////////////////////////////////////////////////////////////////////
			////// EARN HUD ////////////////////////////////////////////////////////////////
			
			//NO LONGER
		
			break;
			
		case GAMEMODE.ABOUT:
			//Deactivate the script if want to disable SmoothFollow function on camera
			cameraMain.GetComponent<SmoothFollow>().target = null;															//REMOVE FOLLOW FROM CAMERA
			curv = animHudVect(rectAboutBoxS,rectAboutBox);
			GUI.DrawTexture(new Rect(curv.x,curv.y,curv.z,curv.w),imageSB);
		
			curv = animHudVect(rectPurchaseExitS,rectPurchaseExit);
			if(GUI.Button(new Rect(curv.x,curv.y,curv.z,curv.w),imageHome))
			{
		        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);

				setGameStatus(GAMEMODE.MAIN_MENU);
				return;
			}

			curv = animHudVect(rectEarnMenuBS,rectEarnMenuB);
			if(GUI.Button(new Rect(768-curv.z-60-30,30,curv.z+60,curv.w-50),smartLanguages.getText("ZiggyRoad.Language"),styleButtonEarn))
			{
		        gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0.0f);
				smartLanguages.showLanguageScreen = true;
			}
			break;
			
		default:
			break;
		}
	}

}
