/*
 * Spawns the road's traffic, scenery, pavement people and bonus pickups, and also handles
 * device-size checks, camera fade effects and game-mode switches. The per-call spawners
 * (AddObsticle, AddScenery, addPeople, AddBonus) pace themselves with counters kept in fields such
 * as obsticleFrame, peopleCount and bonusInterval. Each one caps its list size, picks a prefab,
 * checks the position with an isNew…PosOk test and only then creates the model. The create1st…
 * methods fill the opening stretch of road once. cameraFadeUpdate turns the one-shot overlay
 * requests made by setGameStatus into gradual per-frame fades.
 */
using System;

using UnityEngine;

public partial class GameLogic : MonoBehaviour {
	
	/// <summary>
	/// isJunc switches between a sideways placement near a junction and a placement in one of the
	/// two lanes. The stage picks the spacing: for example stage 4 gives 7, times 5, so 35 calls
	/// must pass before a spawn is tried.
	/// </summary>
	private void AddObsticle(bool isJunc) {	
		float density = 9.0f;
		switch (stage) {
		case 0: density = 9.0f; break;
		case 1: density = 9.0f; break;
		case 2: density = 8.0f; break;
		case 3: density = 8.0f; break;
		case 4: density = 7.0f; break;
		case 5: density = 7.0f; break;
		case 6: density = 6.0f; break;
		case 7: density = 6.0f; break;
		case 8: density = 5.0f; break;
		case 9: density = 5.0f; break;
		case 10: density = 4.0f; break;
		case 11: density = 4.0f; break;
		case 12: density = 3.0f; break;
		case 13: density = 3.0f; break;
		case 14: density = 2.0f; break;
		case 15: density = 1.0f; break;
		default: density = 1.0f; break;
		}	
		// obsticleFrame counts calls since the last successful spawn and is compared against this
		// scaled density.
		density*=5;
		
		// NEW CODE: 'random' stopping of cars to keep the higher levels from speeding away.
		if (stage>=9) {
			// Setting obsticleFrame past density forces a spawn attempt on this call. Stages 9 and
			// up get a 9% roll here plus the 6% roll below, since 18/2 and 12/2 are integer
			// divisions.
			int rnd=UnityEngine.Random.Range(0, 100);
			if (rnd<18/2) {
				obsticleFrame=density+1;	
			}
		}
		if (stage>=6) {
			int rnd=UnityEngine.Random.Range(0, 100);
			if (rnd<12/2) {
				obsticleFrame=density+1;	
			}
		}else if (stage>=3) {
			// Stages 3 to 5 get a 3% forced-spawn chance, and stages 0 to 2 get none.
			int rnd=UnityEngine.Random.Range(0, 100);
			if (rnd<6/2) {
				obsticleFrame=density+1;	
			}
		}
		
		obsticleFrame += 1.0f;
		if (obsticleFrame>density) {
			// Resetting to density-1 makes the next call pass the threshold again, so attempts
			// repeat on every call until one succeeds and sets the counter to 0.
			obsticleFrame= density-1;
			
			float posX;
			Vector3 originPOS;
			Vector3 originREF;
			
			if (isJunc) {
				int obsticleX;
				int juncRnd=UnityEngine.Random.Range(0,100);
				if (juncRnd<50) {
					// Integer Range excludes its upper bound, so junction obstacles sit at x 3..6
					// on the right or -6..-4 on the left.
					obsticleX= UnityEngine.Random.Range(3, 7);
				} else {
					obsticleX=-UnityEngine.Random.Range(4, 7);
				}
				
				// Adds a 0, 1 or 2 unit depth offset.
				int rnd2=UnityEngine.Random.Range(0,3);
				originPOS = new Vector3(obsticleX, 0, startZPos + rnd2);
				if (rnd2>5) {
					originREF = new Vector3(0, 270, 0);		
				} else {
					originREF = new Vector3(0, 90, 0);		
				}
				
			} else {
				int rnd=UnityEngine.Random.Range(0,500);
				if (rnd<250) {
					posX=LEFT_POS_X; // LEFT
				} else {
					posX=RIGHT_POS_X; // RIGHT
				}
				
				int jitter=UnityEngine.Random.Range(-160,160);
				// Jitters the lane position by up to ±1.6 units, e.g. jitter = -160 moves it 1.6 to
				// the left.
				posX+= jitter/100.0f;
				
				
				originPOS = new Vector3(posX, 0, startZPos);
				// The heading follows the side: right-lane vehicles get 0 degrees and left-lane
				// ones 180 degrees.
				if (posX>0) {
					originREF = new Vector3(0, 0, 0);		
				} else {
					originREF = new Vector3(0, 180, 0);		
				}
				
				// Specific to Bike
				if (selectedVehicle==(int)VEHICLE.BIKE){
					// In bike mode obstacles are rolled 180 degrees on z and raised by 2 units.
					originREF.z=180;
					originPOS.y+=2.0f;	
				}
				
			}
			
			
			GameObject prefab=PickVehicle();
			
			// The counter resets only when a prefab exists and the spot passes the overlap check,
			// so a failed check leaves the retry state in place.
			if (prefab && isNewObstaclePosOk(prefab, originPOS, originREF)) {
				obsticleFrame=0;
				CreateObstacleModel3D(prefab, originPOS, originREF);
			}
		}
	}
	
	private void AddScenery(int mapRow, float xPos) {
        // Scenery stops spawning once more than 20 pieces are listed.
        if (sceneryList.Count>20) return;
		
		// 200 of 300 outcomes spawn, which gives a two-in-three chance per call. The mapRow is
		// passed on to the position check.
		int rnd=UnityEngine.Random.Range(0,300);
		if (rnd<200) {
			Vector3 originPOS = new Vector3(xPos, (0.06f), startZPos );
			Vector3 originREF = new Vector3(0, 0, 0);
			
			GameObject prefab = PickScenery();
			if (prefab && isNewSceneryPosOk(prefab, originPOS, originREF, mapRow) ) {
				CreateSceneryModel3D(prefab, originPOS, originREF);
			}
		}
	}
	
	private void addProps(Vector3 pos) {
	    if (propsList.Count>10) return;
	}

	private void addLampost( Vector3 targetOPos, Vector3 targetORot) {
		GameObject prefab=gameModels.prop_Model_lamp;
		// A lamp post is created only when the pavement spot passes the same check used for
		// people.
		if (isNewPavementPosOk(prefab, targetOPos, targetORot)) {
			createPavementModel3D(prefab, targetOPos, targetORot);
		}
	}
	
	private void addSign(Vector3 targetOPos, Vector3 targetORot) {
	}
	
	private void addRoadDetail(Vector3 targetOPos, Vector3 targetORot) {
	}
	
	private void addPeople(Vector3 targetOPos ) {
		// People are skipped for vehicle values at or above TRUCK_WATER, when more than 15
		// pavement objects exist, and in BONUS3.
		if (selectedVehicle>=(int)VEHICLE.TRUCK_WATER) return;
        if (pavementList.Count>15) return;
		
		// Not in certain game modes
		if (gameType==GAMETYPE.BONUS3) return;
		
        // peopleCount is a countdown: one placement attempt, then 10 to 29 calls of decrementing
        // before the next attempt.
        if (peopleCount==0) {
        	
	        peopleCount=UnityEngine.Random.Range(10, 30);
       
	        int pickNum=0;
	        // Each of bike, scooter and tube draws only from a fixed index band of people3DArray:
	        // 3..4, 6..7, and either 15..16 or 24..25.
	        if(selectedVehicle==(int)VEHICLE.BIKE) {
	        	pickNum=UnityEngine.Random.Range(3, 5);
	        } else if(selectedVehicle==(int)VEHICLE.SCOOTER) {
				pickNum=UnityEngine.Random.Range(6,8);
			} else if(selectedVehicle==(int)VEHICLE.TUBE) {
				if(UnityEngine.Random.Range(0, 100)<50){ 
					pickNum=UnityEngine.Random.Range(15, 17);
				} else {
					pickNum=UnityEngine.Random.Range(24, 26);
				}
	        } else {
	        	pickNum=UnityEngine.Random.Range(0, gameModels.people3DArray.Length-1);
	        }
	        
			// xDiff is 0.0 to 1.9 in steps of 0.1. The person is then moved 0.5 + xDiff toward x =
			// 0, for example from -8 to -9.5 + ... no: from x = -8 with xDiff 1.2 they end at
			// -6.3.
			float xDiff=UnityEngine.Random.Range(0, 20)/10.0f;
	        
			float zDiff=-2+UnityEngine.Random.Range(0, 400)/100;
			targetOPos.z += zDiff;
	        
			
			if (targetOPos.x<0) {
				targetOPos.x += 0.5f+xDiff;
			} else {
				targetOPos.x -= 0.5f+xDiff;
			}
			
	        Vector3 targetORot;
	        // Range(1,400) yields 1..399, so 199 of 399 outcomes face the person 180 degrees.
	        if (UnityEngine.Random.Range(1, 400)<200) {
				targetORot= new Vector3(0, 180, 0);
	        } else {
				targetORot= new Vector3(0, 0, 0);	        	
	        }
	        
	        GameObject prefab = gameModels.people3DArray[pickNum];
			if (isNewPavementPosOk(prefab, targetOPos, targetORot)) {
				GameObject go=createPavementModel3D(prefab, targetOPos, targetORot);
				
				Animator anim = go.GetComponent<Animator>();
				
				// Because the value never exceeds 399, every spawned person moves: under 200 walks
				// with a forward force of 100, and the rest run with 200. The force is relative,
				// so it follows the chosen facing.
				int movRnd=UnityEngine.Random.Range(1, 400);
		        if (movRnd<200) {
					anim.SetBool("doWalk", true);
					go.rigidbody.AddRelativeForce(Vector3.forward*100);
		        } else if (movRnd<=400) {
					anim.SetBool("doRun", true);
					go.rigidbody.AddRelativeForce(Vector3.forward*200);
		        }
				
			}
		} else {
			peopleCount--;
		}
    }
	
	/* BONUS */
	private void AddBonus() {
        // Bonuses stop at more than 5 listed, and bonusInterval spaces attempts 20 to 29 calls
        // apart.
        if (bonusList.Count>5) return;
        
        if (bonusInterval==0) {
        	bonusInterval=UnityEngine.Random.Range(20, 30);
        	
            // Splits 0..999 into thirds across the left, middle and right lanes.
            int side=UnityEngine.Random.Range(0,1000);
            float posX;
            if (side<333) {
                posX=LEFT_POS_X; // LEFT
            } else if (side<666) {
                posX=MID_POS_X; // MID
            } else {
                posX=RIGHT_POS_X; // RIGHT
            }
        	
            
            Vector3 targetPos = new Vector3(posX, 6.0f, startZPos);
            Vector3 targetRef = new Vector3(0, 0, 0);
        	
            GameObject prefab;
            // Water-truck and later vehicle values get the water bonus model, and all others get
            // the diamond.
            if (selectedVehicle>=(int)VEHICLE.TRUCK_WATER ) {
       	        prefab = gameModels.prop_Model_bonusWater;
            } else {
            	prefab = gameModels.props3DArray[(int)PROP.DIAMOND];
            }
            
			if (isNewBonusPosOk(prefab, targetPos, targetRef)) {
				CreateBonusModel3D(prefab, targetPos, targetRef);
			}
		} else {
			bonusInterval--;
		}
    }
	
	/// <summary>
	/// Returns the prefab for the next obstacle, drawn from zombie3DArray in BONUS3 and from the
	/// vehicle and obstacle arrays otherwise.
	/// </summary>
	private GameObject PickVehicle() {
		int count;
	 
		// BONUS 3 LEVEL
		if (gameType==GAMETYPE.BONUS3) {
			// In BONUS3 the stage sets how many ordinary zombies come between killer ones, with 2
			// as the default. zombieCounter counts down on each call. With count 4, every fifth
			// call yields a killer from index 15 up and sets isKillerZombie, and the other calls
			// draw an index from 0 to 13.
			count=2;
			switch(stage) {
			case 0: count=4; break;
			case 1: count=3; break;
			case 2: count=3; break;
			case 3: count=3; break;
			case 4: count=2; break;
			}
			
			int pickNum=0;
			zombieCounter--;			
			if(zombieCounter<0) {
				zombieCounter=count;
				isKillerZombie=true;
				pickNum= UnityEngine.Random.Range(15, gameModels.zombie3DArray.Length-1);
				
			} else {
				isKillerZombie=false;
				pickNum=UnityEngine.Random.Range(0, 14);
			}
            
			return gameModels.zombie3DArray[pickNum];
		}
	
		// NORMAL LEVELS
		count=gameModels.vehiclesArray.Length;
        count += gameModels.obstacleArray.Length;

        // One random index covers both arrays, vehicles first and then obstacles, e.g. with 10
        // vehicles, modelIndex 12 maps to obstacleArray[2].
        int modelIndex=UnityEngine.Random.Range(0,count);
		// Hitting the CRASH_STUFF index rerolls the pick among vehicles with indices below
		// BUS_RED.
		if (modelIndex==(int)OBSTACLE.CRASH_STUFF) {
			// With Random square bonuses to launch
			modelIndex=UnityEngine.Random.Range(0,(int)VEHICLE.BUS_RED);
		}
        
        if (modelIndex>(gameModels.vehiclesArray.Length-1)) {
            return gameModels.obstacleArray[modelIndex-gameModels.vehiclesArray.Length];
        } else {
            return gameModels.vehiclesArray[modelIndex];
        }
	}
	
	private GameObject PickScenery() {
        int from=0;
        int to=26;

        from = 0;
        to = gameModels.scenery3DArray.Length;
		// stageScene selects an inclusive index band of scenery3DArray, and case 6 spans the whole
		// array. The upper bound is inclusive because Range gets to+1 as its exclusive limit.
		switch(stageScene) {
		case 0: from=0; to=(int)SCENERY.BUILD_9; break;
		case 1: from=(int)SCENERY.PARTY; to=(int)SCENERY.WHITE_STORE; break;
		case 2: from=(int)SCENERY.FUELSTATION; to=(int)SCENERY.BUILD_BLUE; break;
		case 3: from=(int)SCENERY.SCHOOL; to=(int)SCENERY.PARK_FENCES; break;
		case 4: from=(int)SCENERY.BUILD_PARK; to=(int)SCENERY.SOLAR; break;
		case 5: from=(int)SCENERY.GREEN_STORE; to=(int)SCENERY.YELLOW_GRAFFIITI; break;
		case 6: from=0; to=gameModels.scenery3DArray.Length-1; break;
		}
        int sceneryIndex=UnityEngine.Random.Range(from, to+1);
        return gameModels.scenery3DArray[sceneryIndex];
    }
	// first time only
	private void create1stObsticles() {
		// Random
		for(int i=0;i<3;i++) {
			float posX;
			int rnd=UnityEngine.Random.Range(0,500);
			if (rnd<250) {
				posX=LEFT_POS_X; // LEFT
			} else {
				posX=RIGHT_POS_X; // RIGHT
			}
			
			// The opening vehicles get a wider jitter than later spawns, from -2.00 to 1.99 units.
			int jitter=UnityEngine.Random.Range(-200,200);
			posX+= jitter/100.0f;
			// Places three vehicles at depth offsets 15, 30 and 45 (i = 0, 1, 2).
			float posZ= (i*3+3)*5;
			
			Vector3 originPOS = new Vector3(posX, 0, startZPos + posZ);
			Vector3 originREF;
			if (posX>0) {
				originREF = new Vector3(0, 0, 0);		
			} else {
				originREF = new Vector3(0, 180, 0);		
			}
			
			GameObject prefab=PickVehicle();
			
			if (prefab && isNewObstaclePosOk(prefab, originPOS, originREF)) {
				CreateObstacleModel3D(prefab, originPOS, originREF);
			}
		}
	}
	
	private void create1stRoad() {
		// Builds every map row from 0 to MAX_DEPTH_Y_MAP-1, passing the same index as both
		// arguments.
		for (int i=0; i<MAX_DEPTH_Y_MAP; i++) {
			CreateRow(i, i);
		}
	}
	
	
	// first time only
	private void create1stScenery() {
		// Six scenery slots run from z = -45 to -20 in steps of 5. Right-side pieces get an extra
		// 0 to 9 units of x, and mapRow is passed as i*5.
		for(int i=0;i<6;i++) {
			Vector3 originPOS;
			
			int rnd=UnityEngine.Random.Range(0,500);
			if (rnd<250) {
				originPOS = new Vector3(-SCENERY_X, 0, -45.0f + (i*5.0f));
			} else {
				originPOS = new Vector3(SCENERY_X+UnityEngine.Random.Range(0, 10), 0, -45.0f + (i*5.0f));
			}
			
			Vector3 originREF = new Vector3(0, 0, 0);
			
			GameObject prefab = PickScenery();
			if (prefab && isNewSceneryPosOk(prefab, originPOS, originREF, (int)(i*5.0f))) {
				CreateSceneryModel3D(prefab, originPOS, originREF);
			}
		}
	}
	
	// first time only
	private void create1stBonus() {
		// Each of the three slots at z -45, -40 and -35 has a 50% chance of a diamond. Unlike
		// AddBonus, these are placed at y = 0.
		for(int i=0;i<3;i++) {
			int rnd=UnityEngine.Random.Range(0,500);
			if (rnd<250) {
				float posX;
				int side=UnityEngine.Random.Range(0,1000);
				if (side<333) {
					posX=LEFT_POS_X; // LEFT
                } else if (side<666) {
                    posX=MID_POS_X; // MID
				} else {
					posX=RIGHT_POS_X; // RIGHT
				}
				Vector3 targetOPos = new Vector3(posX, 0, -45.0f + (i*5.0f));
				Vector3 targetORot = new Vector3(0, 0, 0);
				
				GameObject prefab;
				prefab = gameModels.props3DArray[(int)PROP.DIAMOND];
				
				if (isNewBonusPosOk(prefab, targetOPos, targetORot)) {
					CreateBonusModel3D(prefab, targetOPos, targetORot);			
				}
			}
		}
	}
	
	
    // #Device Size: 
    public bool isTablet() {
        // Non-touch setups are never treated as tablets.
        if (!doTouch) return false;

		// iPhones screen size: 3.5inch, 4inch
		// iPads screen size: 7.9inch, 9.7inch, 10.1inch and 10.5inch
        float WIDTH = (Screen.width/Screen.dpi);
        float HEIGHT = (Screen.height/Screen.dpi);

        double diag=Mathf.Sqrt(Mathf.Pow(WIDTH,2)+Mathf.Pow(HEIGHT,2));
        if (diag>=6) {
            return true;
        }
        return false;
    }
	
	private void cameraFadeUpdate() {
		// cameraOverlayStatus is a one-shot request that is cleared to NONE here. Turning the
		// overlay on restarts its intensity from 0.
		if (cameraOverlayStatus==CAMERA.OVERLAY_ON) {
			cameraOverlayStatus=CAMERA.NONE;
			screenOverlayScript.intensity=0;	
			doOverlayOff=false;
			doOverlayOn=true;
		} else if (cameraOverlayStatus==CAMERA.OVERLAY_OFF) {
			cameraOverlayStatus=CAMERA.NONE;
			doOverlayOn=false;
			doOverlayOff=true;
		}
		
		if (doOverlayOn) {
			screenOverlayScript.enabled=true;
			// At 0.5 per second a full fade takes about two seconds, and the value is clamped at 1
			// before the flag is cleared.
			screenOverlayScript.intensity += 0.500f * Time.deltaTime;
			if (screenOverlayScript.intensity> 1.0f) {
				screenOverlayScript.intensity = 1.0f;
				doOverlayOn=false;
			}
		}
		
		if (doOverlayOff) {
			screenOverlayScript.enabled=true;
			screenOverlayScript.intensity -= 0.500f * Time.deltaTime;
			if (screenOverlayScript.intensity< 0.0f) {
				screenOverlayScript.intensity = 0.0f;
				// The overlay component is disabled only after a fade-out reaches 0.
				screenOverlayScript.enabled=false;
				doOverlayOff=false;
			}
		}
		
		// The black-and-white effect fades the same way, but it is driven by doBWOn and doBWOff
		// directly rather than by a request converted in this method.
		if (doBWOn) {
			bwToColourScript.enabled=true;
			bwToColourScript.effectAmount += 0.500f * Time.deltaTime;
			if (bwToColourScript.effectAmount> 1.0f) {
				bwToColourScript.effectAmount = 1.0f;
				doBWOn=false;
			}
		}
		
		if (doBWOff) {
			bwToColourScript.enabled=true;
			bwToColourScript.effectAmount -= 0.500f * Time.deltaTime;
			if (bwToColourScript.effectAmount< 0.0f) {
				bwToColourScript.effectAmount = 0.0f;
				bwToColourScript.enabled=false;
				doBWOff=false;
			}
		}
	}
	
    public void setGameStatus(GAMEMODE mode) {
        switch (mode) {
        case GAMEMODE.MAIN_MENU:
			// Returning to the menu releases unused assets and forces a collection. It then resets
			// the camera and requests the overlay fade-in.
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
            
            gameMusicScript.startMainMenuMusic(true);
            hudAnimPos = 0.0f;
            cameraVelocity=Vector3.zero;
            cameraMain.transform.localPosition=cameraStartPosV;
            cameraMain.transform.eulerAngles = cameraStartRotV;
			gameStatus = GAMEMODE.MAIN_MENU;
			cameraBWStatus = CAMERA.BW_OFF;
			cameraOverlayStatus = CAMERA.OVERLAY_ON;
            break;
			
        case GAMEMODE.PLAYING_GAME:
            cameraMain.transform.localPosition=cameraStartPosV;
            cameraMain.transform.localEulerAngles = cameraStartRotV;
            
            String lvl = String.Empty;
            // Game types map to level keys: normal and stormy share "0", and bonus levels 1 to 3
            // use their own number.
            if (gameType==GAMETYPE.NORMAL || gameType == GAMETYPE.STORMY) {
                lvl = "0";
            } else if (gameType == GAMETYPE.BONUS1) {
                lvl = "1";
            } else if (gameType == GAMETYPE.BONUS2) {
                lvl = "2";
            } else if (gameType == GAMETYPE.BONUS3) {
                lvl = "3";
            }

            gameMusicScript.startLevelMusic();
			
			// firstPlay is a comma-separated list of level keys already seen. For example, "0,1"
			// with key "2" becomes "0,1,2" and is saved.
			string[] firstPlayList=firstPlay.Split(new char[]{','});
			
			bool isAlready=false;
			foreach (string str in firstPlayList) {
				if (str==lvl) {
					isAlready=true;
					break;
				}
			}
			// BONUS3 is always treated as unseen, so its key is appended again on every start.
			if (gameType==GAMETYPE.BONUS3) {
				isAlready=false;
			}
			if(!isAlready) {
				firstPlay=firstPlay+","+lvl;
				CryptoPlayerPrefs.SetString("firstPlay", firstPlay);
                CryptoPlayerPrefs.Save();

				// On a first play gameStatus is not set to PLAYING_GAME here. Instead messOn is
				// set to 500 and waitUp to true.
				messOn=500;
				waitUp=true;
			} else { 
				gameStatus = GAMEMODE.PLAYING_GAME;
			}
			
			cameraBWStatus = CAMERA.BW_ON;
			cameraOverlayStatus = CAMERA.OVERLAY_OFF;
            break;
			
        case GAMEMODE.FINISHED_GAME:
            gameMusicScript.startMainMenuMusic(true);
            
            balloonTotal = 0;
            balloonStart = 0;
            
            hudAnimPos = 0.0f;
            
			gameStatus = GAMEMODE.FINISHED_GAME;
            // Finishing clears the balloon counters and sets takingScreenShot to 1.
            takingScreenShot = 1;
			cameraBWStatus = CAMERA.BW_OFF;
			cameraOverlayStatus = CAMERA.OVERLAY_ON;
            break;
			
        case GAMEMODE.PURCHASE_VEHICLE:
			purchaseTap=0;
			// The current vehicle is stored in oldSelectedVehicle before the selection models are
			// built.
			oldSelectedVehicle=selectedVehicle;
			createSelectVehicles();

			hudAnimPos = 0.0f;
			gameStatus = GAMEMODE.PURCHASE_VEHICLE;
			cameraBWStatus = CAMERA.BW_OFF;
			cameraOverlayStatus = CAMERA.OVERLAY_OFF;
            break;
			
       case GAMEMODE.EARN:
	   		cameraVelocity=Vector3.zero;

            // EARN resets the camera but makes no black-and-white or overlay request.
            cameraMain.transform.localPosition=cameraStartPosV;
            cameraMain.transform.eulerAngles = cameraStartRotV;
			
			hudAnimPos = 0.0f;
			gameStatus = GAMEMODE.EARN;
            break;

        case GAMEMODE.ABOUT:
			hudAnimPos = 0.0f;
			gameStatus = GAMEMODE.ABOUT;
			cameraBWStatus = CAMERA.BW_OFF;
			cameraOverlayStatus = CAMERA.OVERLAY_ON;
            break;
			
        }
	}
	
}
