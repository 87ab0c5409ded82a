/*
 * Handles one run of the game from start to finish: it builds the player's vehicle model, resets
 * the per-run state, picks a game type with its lighting, uses up lives on hits and ends the run.
 * It also builds, animates and removes the vehicle selection lineup. createPlayer stores the
 * rotation in PLAYER_ROTX/PLAYER_ROTY, and startGame reuses that rotation on
 * player_modelObj.model, so createPlayer must run first. finishGameOver increments timesPlayed,
 * and setGameType reads that count to decide whether a run may be randomized. The selection
 * methods share selectList and vehicleLineupPos: create fills the layout, display moves it and
 * delete clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SmartLocalization;
using KiiCorp.Cloud.Storage;


public partial class GameLogic : MonoBehaviour
{    
    /// <summary>
    /// Replaces any existing player model with the selected vehicle, saves the choice and points
    /// the camera at the new model.
    /// </summary>
    private void createPlayer()
    {
		if (player_modelObj.model){
			Destroy(player_modelObj.model);
		}
		
		targetPlayerRot = new Vector3(PLAYER_ROTX, PLAYER_ROTY, 0);
		targetPlayerPos = new Vector3(LEFT_POS_X, 0, DEPTH_POS);
		
		// Both rotation fields go back to zero first, so a previous vehicle's rotation does not
		// carry over to vehicles outside the checks below.
		targetPlayerRot.y = PLAYER_ROTY = 0f;
		targetPlayerRot.x = PLAYER_ROTX = 0f;
		if (gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet1 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet2 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet2a ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet3 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet3a ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet4 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet4a ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet5 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet5a ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet6 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet6a ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet7 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet7a){
			targetPlayerRot.x = PLAYER_ROTX = 270f;
		}
		// y is 0 only for sweet2 and sweet2a; every other vehicle, sweet or not, is turned 180.
		if (gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet2 ||
			gameModels.vehiclesArray[selectedVehicle]==gameModels.vehicle_Model_sweet2a){
			targetPlayerRot.y = PLAYER_ROTY = 0f;			
		} else {
			targetPlayerRot.y = PLAYER_ROTY = 180f;
		}
		
        CreateVehicleModel3D(gameModels.vehiclesArray[selectedVehicle], 
			targetPlayerPos, targetPlayerRot);
		CryptoPlayerPrefs.SetInt("selectedVehicle", selectedVehicle);
		CryptoPlayerPrefs.Save();
		// The old model was destroyed above, so SmoothFollow must be given the new transform.
		cameraMain.GetComponent<SmoothFollow>().target = player_modelObj.model.transform;
    }
    
    
    /// <summary>
    /// Resets all per-run counters; passing false resets them without switching to PLAYING_GAME.
    /// </summary>
    private void startGame(bool setStatusFlag = true)
    {
		// The coin balance is saved at the start of each run, so the coins of the last run carry
		// over.
            
            CryptoPlayerPrefs.SetInt( "coins", coins );
CryptoPlayerPrefs.Save();
		
		hasCont = false;
		showGameSelect = false;
		
		playerSpeed = 0.4f;
		playerSpeedPos = 0f;
		oldMaxSpeed = -1;
		targetPlayerPos = new Vector3(LEFT_POS_X, 0, DEPTH_POS);
		targetPlayerRot = new Vector3(PLAYER_ROTX, PLAYER_ROTY, 0);
		// Needs player_modelObj.model to exist, so createPlayer has to run first; the rotation
		// uses the PLAYER_ROTX/PLAYER_ROTY values that createPlayer set.
		player_modelObj.model.transform.localPosition = targetPlayerPos;
		player_modelObj.model.rigidbody.MoveRotation(Quaternion.Euler(targetPlayerRot));
		obsticleInterval = 30;
		bonusInterval = 0;
		score = 0;
		bonusScore = 0;
		missedBonus = 0;
		stage = 0;
		
		// Lives and tyres come from per-vehicle tables indexed by selectedVehicle.
		lives = (gameModels.vechicleStrength[selectedVehicle]);
		tyres = (gameModels.vechicleTyre[selectedVehicle]);
		
		junction = 0;
		junctionLR = 0;
		junctionDoTurn = 0;
		zombieKilledPlayer = false;
		playerKilledZombie = false;
		waitUp = true;
		if (setStatusFlag)
		{	
			setGameStatus(GAMEMODE.PLAYING_GAME);
		}
    }
	
	
	
	/// <summary>
	/// Sets gameType, the ambient light, the background, the headlights and the storm; the first
	/// four types may be replaced by a random choice.
	/// </summary>
	private void setGameType(GAMETYPE gameTypeSet, bool randCol = true)
	{
		gameType = gameTypeSet;
		storm.SetActive(false);
		if (gameType == GAMETYPE.NORMAL || gameType == GAMETYPE.STORMY ||
			gameType == GAMETYPE.BONUS1 ||
			gameType == GAMETYPE.BONUS3)
		{
			
			// For example, timesPlayed 3 (under 5) or 6 (even) gives a plain normal run, while 7
			// reaches the random branch.
			if (timesPlayed%2==0 || timesPlayed<5)
			{
				gameType = GAMETYPE.NORMAL;
				RenderSettings.ambientLight = new Color(144f/255f, 144f/255f, 144f/255f);
				cameraMain.camera.backgroundColor = new Color(216f/255f, 1f, 58f/255f);
				mainLight.light.color = new Color(232f/255f, 232f/255f, 197f/255f);
				carHeadlights.SetActive(false);
				mainLight.SetActive(true);
			} 
			else
			{
				// With randCol false, both rolls are 0: the first roll always enters the weather
				// branch and the second always picks the default lighting.
				int col = UnityEngine.Random.Range(0, 100);
				if (!randCol)
				{
					col = 0;
				}
				gameType = GAMETYPE.NORMAL;
				if (col<20)
				{
                    // Vehicles at or after TRUCK_WATER in enum order always get STORMY; the others
                    // split 50/50 between STORMY and BONUS3.
                    if (selectedVehicle >= (int)VEHICLE.TRUCK_WATER)
					{
						gameType = GAMETYPE.STORMY;
					}
					else
					{
						int rd = UnityEngine.Random.Range(0, 100);
						if (rd<50)
						{
							gameType = GAMETYPE.STORMY;
						}
						else
						{
							gameType = GAMETYPE.BONUS3;
							RenderSettings.ambientLight = new Color(248f/255f, 47f/255f, 90f/255f);
							cameraMain.camera.backgroundColor = new Color(1f,212f/255f,41f/255f);
							carHeadlights.SetActive(false);
							mainLight.SetActive(true);
						}
					}
				}
				// The second roll picks the lighting on its own: 0–39 gives default, 40–52 gives
				// BONUS1 night with headlights, 53–64, 65–76 and 77–88 give tinted daylight, and
				// 89–99 gives a blue-lit sky. Only the BONUS1 band changes gameType, and it
				// replaces STORMY or BONUS3; the other bands overwrite any BONUS3 colours set
				// above.
				col = UnityEngine.Random.Range(0, 100);
				if (!randCol)
				{
					col = 0;
				}
				if (col<40)
				{
					RenderSettings.ambientLight = new Color(144f/255f, 144f/255f, 144f/255f);
					cameraMain.camera.backgroundColor = new Color(216f/255f, 1f, 58f/255f);
					mainLight.light.color = new Color(232f/255f, 232f/255f, 197f/255f);
					carHeadlights.SetActive(false);
					mainLight.SetActive(true);
				} 
				else if (col<=52)
				{
					gameType = GAMETYPE.BONUS1;
					RenderSettings.ambientLight = Color.blue;
					cameraMain.camera.backgroundColor = new Color(4f/255f, 3f/255f, 69f/255f);
					carHeadlights.SetActive(true);
					carHeadlights.transform.localPosition = new Vector3(3f, 3f, -17f);
					mainLight.SetActive(false);
				}
				else if (col<=64)
				{						
					RenderSettings.ambientLight = new Color(0f, 0f, 0f);
					cameraMain.camera.backgroundColor = new Color(195f/255f , 1f, 116f/255f);
					mainLight.light.color = new Color(1f, 1f, 109f/255f);
					carHeadlights.SetActive(false);
					mainLight.SetActive(true);
				} 
				else if (col<=76)
				{
					RenderSettings.ambientLight = new Color(0f, 0f, 1f);
					cameraMain.camera.backgroundColor = new Color(186f/255f, 251f/255f, 88f/255f);
					mainLight.light.color = new Color(1f, 251f/255f, 109f/255f);
					carHeadlights.SetActive(false);
					mainLight.SetActive(true);
				} 
				else if (col<=88)
				{
					RenderSettings.ambientLight = new Color(52f/255f, 0f, 1f);
					cameraMain.camera.backgroundColor = new Color(214f/255f, 223f/255f, 113f/255f);
					mainLight.light.color = new Color(232f/255f, 232f/255f, 197f/255f);
					carHeadlights.SetActive(false);
					mainLight.SetActive(true);
				} 
				else
				{
					RenderSettings.ambientLight = new Color(144f/255f, 144f/255f, 144f/255f);
					cameraMain.camera.backgroundColor = new Color(45f/255f, 217f/255f, 0f);
					mainLight.light.color = new Color(0f, 192f/255f, 1f);
					carHeadlights.SetActive(false);
					mainLight.SetActive(true);
				}
				
				// The storm is reset to the origin each time but is shown only when the final type
				// is STORMY.
				storm.transform.localPosition = new Vector3(0f, 0f, 0f);
				
				if (gameType == GAMETYPE.STORMY)
				{
					storm.SetActive(true);
				}
			}
			
		} 
		else if (gameType == GAMETYPE.BONUS1)
		{
			RenderSettings.ambientLight = Color.blue;
			cameraMain.camera.backgroundColor = new Color(4f/255f, 3f/255f, 69f/255f);
			carHeadlights.SetActive(true);
			mainLight.SetActive(false);
		}
		else if (gameType == GAMETYPE.BONUS2)
		{
			// BONUS2 leaves the camera background as it was.
			RenderSettings.ambientLight = new Color(155f/255f, 125f/255f, 91f/255f);
			carHeadlights.SetActive(false);
			mainLight.SetActive(true);
		}
		else if (gameType == GAMETYPE.BONUS3)
		{
			RenderSettings.ambientLight = new Color(248f/255f, 47f/255f, 90f/255f);
			cameraMain.camera.backgroundColor = new Color(1f,212f/255f,41f/255f);
			carHeadlights.SetActive(false);
			mainLight.SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// Each call uses up one life. With lives 1, lives becomes 0, which is still above -1, so the
	/// hit obstacle is removed and play continues. With lives 0, lives becomes -1, is clamped to 0
	/// and the run ends.
	/// </summary>
	private void gameOver()
    {
		lives--;
		
		
	    if (lives>-1)
		{
			// lastCollision is taken out of obstacleList before it is destroyed, so the list keeps
			// no destroyed object.
			obstacleList.Remove(lastCollision);
			Destroy(lastCollision);
		} 
		else if (lives<0)
		{
			lives = 0;
            
        // With 10 or more coins, this call only sets messOn to 40 and does not finish the run.
        if (coins >= 10)
            {
		 messOn = 40; 
            }
        else
        {
            finishGameOver();
        }
		}
    }
    
    /// <summary>
    /// Ends the run, updates the stored best score and the play count, and sends results when
    /// online.
    /// </summary>
    private void finishGameOver() 
    { 
        waitUp = true;
		setGameStatus(GAMEMODE.FINISHED_GAME);
        // The default of -1 means the first finished run is always saved, even with a score of 0.
        int currentBestScore = CryptoPlayerPrefs.GetInt("bestScore", -1);
		// For example, with a stored best of 120 and a run of 90+20, Kii receives 110, and
		// bestScore then reverts to 120.
		bestScore = score + bonusScore;
		kiiCloudScript.kiiEventGameOver(bestScore);
		if (bestScore>currentBestScore)
		{
			CryptoPlayerPrefs.SetInt("bestScore", bestScore);
	        CryptoPlayerPrefs.Save();
		} 
		else
		{
			bestScore = currentBestScore;
		}
		// setGameType reads this count to decide whether later runs are randomized.
		timesPlayed++;
		CryptoPlayerPrefs.SetInt("timesPlayed", timesPlayed);
		// The thresholds are strict: 76 unlocks the first achievement and 201 unlocks all four;
		// sendScore gets the all-time best, not this run's score.
		if (loginScript.internetIsOn)
		{
			gameCenterScript.sendScore(bestScore, gameType);
			if (bestScore>75)
			{
				gameCenterScript.sendAchievement1();
			}
			if (bestScore>100)
			{
				gameCenterScript.sendAchievement2();
			}
			if (bestScore>150)
			{
				gameCenterScript.sendAchievement3();
			}
			if (bestScore>200)
			{
				gameCenterScript.sendAchievement4();
			}
			gameCenterScript.sendAchievement5(timesPlayed);
		}
    }
    
    
	/// <summary>
	/// Clears the scenery and places every vehicle in a row, SELECT_GAP apart, for the selection
	/// screen.
	/// </summary>
	private void createSelectVehicles()
	{
		destoryAllScenery();
		float objScale = 1f;
		int i = 0;
		for (i = 0; i<gameModels.vehiclesArray.Length; i++)
		{
			Vector3 targetPos = Camera.main.ScreenToWorldPoint(new Vector3(0.5f, 0.5f, -1f));
			targetPos.x = targetPos.x+(i*SELECT_GAP);
			targetPos.y = targetPos.y-18;
			targetPos.z = targetPos.z-14;
			Vector3 targetRot = new Vector3(0f, 0f, 0f);
			
			// The lines below index selectList[i], so this call must have made entry i available.
			CreateSelectVehicleModel3D(gameModels.vehiclesArray[i], targetPos, targetRot);
			// By default a model gets scale 40 and x rotation 270; indexes 0, 1, 3 and 4 use scale
			// 7, and index 2 and the last vehicle use 5, all unrotated.
			selectList[i].transform.localScale = new Vector3(objScale*40, objScale*40, objScale*40);
			selectList[i].transform.transform.eulerAngles = new Vector3(270f, 0f, 0f);
			vehicleLineupPos = new Vector3(0f, 2, 0f);
			if (i==0 || i==1 || i==3 || i==4)
			{
				selectList[i].transform.localScale = new Vector3(objScale*7, objScale*7, objScale*7);
				selectList[i].transform.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			else if (i==2)
			{
				selectList[i].transform.localScale = new Vector3(objScale*5, objScale*5, objScale*5);
				selectList[i].transform.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			else if (i==gameModels.vehiclesArray.Length-1)
			{
				selectList[i].transform.localScale = new Vector3(objScale*5, objScale*5, objScale*5);
				selectList[i].transform.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			}
		}
		// For example, with selectedVehicle 3 the target x is -3*SELECT_GAP+4, which shifts the
		// row so the selected vehicle takes vehicle 0's place, offset by 4.
		vehicleLineupPos.x = -SELECT_GAP*selectedVehicle;
		vehicleLineupPos.x = vehicleLineupPos.x+4f;
		
		vehicleLineup.transform.localPosition = vehicleLineupPos;
	}
	
	/// <summary>
	/// Undoes createSelectVehicles: restores the scenery, destroys each model, empties the list and
	/// recentres the lineup.
	/// </summary>
	private void deleteSelectVehicles()
	{
		create1stScenery();
		for (int i = 0; i<selectList.Count; i++)
		{
			Destroy(selectList[i]);
		}
		selectList.Clear();
		vehicleLineup.transform.localPosition = new Vector3(0f, 0f, 0f);
	}
	
	/// <summary>
	/// Each call slides the lineup at most 3 units toward vehicleLineupPos and animates every
	/// vehicle by one step.
	/// </summary>
	private void displaySelectVehicles()
	{
		vehicleLineup.transform.localPosition = Vector3.MoveTowards(vehicleLineup.transform.localPosition, 
			vehicleLineupPos, 3f);
		foreach(GameObject vehicle in selectList) 
		{
			// The comparison is by reference to the selected entry; that vehicle spins 1 degree
			// per call and rises 0.75 per call up to 8.
			if (vehicle==selectList[selectedVehicle])
			{
				Vector3 e = vehicle.transform.eulerAngles;
				e.y +=1;
				if (e.y>360)
				{
					e.y = 0;
				}
				vehicle.transform.eulerAngles = e;
				
				Vector3 pos = vehicle.transform.localPosition;
				pos.y +=0.75f;
				if (pos.y>8f)
				{
					pos.y = 8f;
				}
				vehicle.transform.localPosition = pos;
			} 
			else
			{
				Vector3 e = vehicle.transform.eulerAngles;
				// Vehicles that are not selected spin 10 degrees per call only while turned. For
				// example, y 355 goes to 365, which wraps to 0, and then they stop.
				if (e.y!=0)
				{
					e.y +=10;
					if (e.y>360)
					{
						e.y = 0;
					}
					vehicle.transform.eulerAngles = e;
				}
				
				
				Vector3 pos = vehicle.transform.localPosition;
				pos.y -= 0.75f;
				// Vehicles that are not selected sink 0.75 per call down to a floor of 3.62.
				if (pos.y<3.62f)
				{
					pos.y = 3.62f;
				}
				vehicle.transform.localPosition = pos;
			}
		}
	}
}
