/*
 * Runs per-frame gameplay for the GameLogic component: it scrolls the road grid, obstacles,
 * scenery, pavement objects and bonuses toward +z at playerSpeed*SPEEDx per second, and destroys
 * each one once it passes a fixed z limit. It also tests the player's crash box and bonus pickups,
 * and reads touch or mouse input for lane changes, tyre stops and vehicle selection. Logic runs
 * the obstacle, collision, bonus and stage steps in order and then eases the camera. The move and
 * collision methods share obstacleList, bonusList and lastCollision, which the intersect helpers
 * set and moveBonus reads. It also draws the IMGUI bonus-unlock dialog, sliding it between start
 * and end rectangles by messAnimPos, and saves coins and unlock flags through CryptoPlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// class that control the game play
/// </summary>
public partial class GameLogic : MonoBehaviour {

	/// <summary>
	/// Returns true at once when purchasedVehiclesAll is 1. Otherwise it reloads the
	/// comma-separated "purchasedV" value into purchasedVehicles and compares each entry exactly
	/// and case-sensitively, so "car1,car2" matches "car2" but not "car".
	/// </summary>
	public bool 		checkIfPurchased(string veh) {
		if (purchasedVehiclesAll==1) {
			return true;
		}
		purchasedVehicles = CryptoPlayerPrefs.GetString("purchasedV");
		string[] purcahsedV = purchasedVehicles.Split(',');
		foreach (string vh in purcahsedV) {
			if (vh==veh) { return true; }
		}
		return false;
	}
    /// <summary>
    /// Interpolates x, y, width and height separately by hudAnimPos; Vector4.Lerp clamps t to 0..1.
    /// At 0.5, a rect moving from x=0 to x=100 gives x=50, and callers rebuild a Rect from x, y, z,
    /// w.
    /// </summary>
    public Vector4      animHudVect(Rect v1, Rect v2)
	{
        Vector4 v41 = new Vector4(v1.x, v1.y, v1.width, v1.height);
		Vector4 v42 = new Vector4(v2.x, v2.y, v2.width, v2.height);
		return Vector4.Lerp(v41, v42, hudAnimPos);
	}
	/// <summary>
	/// Same as animHudVect but driven by messAnimPos, so every dialog element slides in step with
	/// the message animation.
	/// </summary>
	public Vector4 animMessageVect(Rect v1, Rect v2)
	{
		Vector4 v41 = new Vector4(v1.x, v1.y, v1.width, v1.height);
		Vector4 v42 = new Vector4(v2.x, v2.y, v2.width, v2.height);
		return Vector4.Lerp(v41, v42, messAnimPos);
	}

    /// <summary>
    /// Uses the same interpolation as animMessageVect for the box background; it draws with
    /// GUI.DrawTexture, so it only has effect inside Unity's OnGUI pass.
    /// </summary>
    public void drawMessageBox()
    {
		Vector4 v41 = new Vector4(rectMessBoxOKS.x, rectMessBoxOKS.y, rectMessBoxOKS.width, rectMessBoxOKS.height);
		Vector4 v42 = new Vector4(rectMessBoxOK.x, rectMessBoxOK.y, rectMessBoxOK.width, rectMessBoxOK.height);
		Vector4 v4 = Vector4.Lerp(v41, v42, messAnimPos); 
		GUI.DrawTexture(new Rect(v4.x, v4.y, v4.z, v4.w), imageMessageBox);
    }

	/// <summary>
	/// Remaining plays are BONUS_PLAYSn minus timesPlayed: if BONUS_PLAYS1 were 10 and timesPlayed
	/// 7, the text says 3 plays. When none remain, or Purchase is pressed with at least
	/// BONUS_GAME_COINS coins, the unlock flag is saved, messOn is set to -1 and the bonus mode
	/// starts. A gameNo other than 1 to 3 draws the dialog with empty text.
	/// </summary>
	private void displayBonusGameMessage(int gameNo) {
		Vector4 v4;
		int playsLeft;
		string diplayString= string.Empty;
		if (gameNo==1) {
			playsLeft=BONUS_PLAYS1-timesPlayed;
			diplayString=smartLanguages.getText("ZiggyRoad.NightRider")+"\n"+smartLanguages.getText("ZiggyRoad.UnlocksIn")+" "+playsLeft.ToString()+
				" "+smartLanguages.getText("ZiggyRoad.Plays")+"\n\n"+smartLanguages.getText("ZiggyRoad.PurchaseNow")+" 200 "+smartLanguages.getText("ZiggyRoad.Coins");
			// Zero or fewer plays left unlocks the mode permanently. The flag is saved before the
			// game type changes, and the return skips drawing the dialog this frame.
			if (playsLeft<=0) {
				bonus1IsOn=1;
				CryptoPlayerPrefs.SetInt("bonus1IsOn",bonus1IsOn);
				CryptoPlayerPrefs.Save(); 
				messOn=-1;
				setGameType(GAMETYPE.BONUS1,true);
				resetGame();
				startGame(true);
				diplayString=smartLanguages.getText("ZiggyRoad.NightRider");
				return;
			}
		}
		else
		if (gameNo==2) {
			playsLeft=BONUS_PLAYS2-timesPlayed;
			diplayString=smartLanguages.getText("ZiggyRoad.Carnage")+"\n"+smartLanguages.getText("ZiggyRoad.UnlocksIn")+" "+playsLeft.ToString()+
				" "+smartLanguages.getText("ZiggyRoad.Plays")+"\n\n"+smartLanguages.getText("ZiggyRoad.PurchaseNow")+" 200 "+smartLanguages.getText("ZiggyRoad.Coins");
			if (playsLeft<=0) {
				bonus2IsOn=1;
				CryptoPlayerPrefs.SetInt("bonus2IsOn",bonus2IsOn);
				CryptoPlayerPrefs.Save();
				messOn=-1;
				setGameType(GAMETYPE.BONUS2,true);
				resetGame();
				startGame(true);
				diplayString=smartLanguages.getText("ZiggyRoad.Carnage");
				return;
			}
		}	
		if (gameNo==3) {
			playsLeft=BONUS_PLAYS3-timesPlayed;
			diplayString=smartLanguages.getText("ZiggyRoad.Zombie")+"\n"+smartLanguages.getText("ZiggyRoad.UnlocksIn")+" "+playsLeft.ToString()+
				" "+smartLanguages.getText("ZiggyRoad.Plays")+"\n\n"+smartLanguages.getText("ZiggyRoad.PurchaseNow")+" 200 "+smartLanguages.getText("ZiggyRoad.Coins");
			if (playsLeft<=0) {
				bonus3IsOn=1;
				CryptoPlayerPrefs.SetInt("bonus3IsOn",bonus3IsOn);
				CryptoPlayerPrefs.Save();
				messOn=-1;
				setGameType(GAMETYPE.BONUS3,true);
				resetGame();
				startGame(true);
				diplayString=smartLanguages.getText("ZiggyRoad.Zombie");
				return;
			}
		}		
		// The dialog is reached only while the chosen mode is still locked. Its text sits 5 pixels
		// above the animated rectangle at size 50, or 40 for non-English languages through
		// drawLable.
		drawMessageBox();
		v4=animMessageVect(rectMessTextS,rectMessText);
		drawLable(diplayString,50,(int)v4.x,(int)v4.y-5,(int)v4.z,(int)v4.w,0,rcol);
		//Cancel
		v4=animMessageVect(rectMessCancelS,rectMessCancel);
		// Cancel only raises messOff; messOn is not changed here.
		if (GUI.Button(new Rect(v4.x,v4.y,v4.z,v4.w),smartLanguages.getText("ZiggyRoad.Cancel"),styleButtonEarn)) {
			gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0);
			messOff=true;
		}
		//Purchase
		v4=animMessageVect(rectMessPurchaseS,rectMessPurchase);
		if (GUI.Button(new Rect(v4.x,v4.y,v4.z,v4.w),smartLanguages.getText("ZiggyRoad.Purchase"),styleButtonEarn)) {
			gameSoundScript.playStopSound(gameSoundScript.audioButtonPositive,true,0);
			// With enough coins, the cost is deducted and stored together with the unlock flag in
			// a single Save before the game restarts. Without enough coins, the status switches to
			// EARN and messOff is raised.
			if (coins>=BONUS_GAME_COINS) {
				if (gameNo==1) {
					coins-=BONUS_GAME_COINS;
					CryptoPlayerPrefs.SetInt("coins", coins);
					bonus1IsOn=1;
					CryptoPlayerPrefs.SetInt("bonus1IsOn",bonus1IsOn);
					CryptoPlayerPrefs.Save();
					messOn=-1;
					setGameType(GAMETYPE.BONUS1,true);
					resetGame();
					startGame(true);
					return;
				}
				if (gameNo==2) {
					coins-=BONUS_GAME_COINS;
					CryptoPlayerPrefs.SetInt("coins", coins);
					bonus2IsOn=1;
					CryptoPlayerPrefs.SetInt("bonus2IsOn",bonus2IsOn);
					CryptoPlayerPrefs.Save();
					messOn=-1;
					setGameType(GAMETYPE.BONUS2,true);
					resetGame();
					startGame(true);
					return;
				}
				if (gameNo==3) {
					coins-=BONUS_GAME_COINS;
					CryptoPlayerPrefs.SetInt("coins", coins);
					bonus3IsOn=1;
					CryptoPlayerPrefs.SetInt("bonus3IsOn",bonus3IsOn);
					CryptoPlayerPrefs.Save();
					messOn=-1;
					setGameType(GAMETYPE.BONUS3,true);
					resetGame();
					startGame(true);
					return;
				}
			}
			else
				setGameStatus(GAMEMODE.EARN);
			messOff=true;
		}
	}

	/// <summary>
	/// For non-English languages, text shrinks by 10 points unless the language screen is showing.
	/// Align 0, 1 and 2 map to center, left and right; other values keep the "label" style's
	/// default alignment. The size is also written into GUI.skin.label.fontSize, which changes the
	/// shared skin for later default labels.
	/// </summary>
	public void drawLable(String text, int size, int x, int y, int w, int h, int align, Color tcolour)
	{
		if (!smartLanguages.showLanguageScreen && smartLanguages.whichLanguage!="en") {
			size-=10;
		}
		GUIStyle labelStyle = new GUIStyle("label");
		if (align==0) { //center
			 labelStyle.alignment = TextAnchor.MiddleCenter;
		}
		else
		if (align==1) { // left
			 labelStyle.alignment = TextAnchor.MiddleLeft;
		}
		else
		if (align==2) { // right
			 labelStyle.alignment = TextAnchor.MiddleRight;
		}
	    labelStyle.fontSize = size;
		GUI.skin.label.fontSize = size;
		labelStyle.normal.textColor=tcolour;
		GUI.Label(new Rect(x, y, w, h), text, labelStyle );
		labelStyle=null;
	}

	/// <summary>
	/// Styled like drawLable but draws an editable field. The edited text comes back through ref
	/// text on each OnGUI pass, so the caller must pass its stored string every frame to keep the
	/// edits.
	/// </summary>
	public void drawField(ref string text, int size, int x, int y, int w, int h, int align, Color tcolour)
	{
		if (!smartLanguages.showLanguageScreen && smartLanguages.whichLanguage!="en") {
			size-=10;
		}
		GUIStyle labelStyle = new GUIStyle("label");
		if (align==0) { //center
			 labelStyle.alignment = TextAnchor.MiddleCenter;
		}
		else
		if (align==1) { // left
			 labelStyle.alignment = TextAnchor.MiddleLeft;
		}
		else
		if (align==2) { // right
			 labelStyle.alignment = TextAnchor.MiddleRight;
		}
	    labelStyle.fontSize = size;
		GUI.skin.label.fontSize = size;
		labelStyle.normal.textColor=tcolour;
		text= GUI.TextField(new Rect(x, y, w, h), text, labelStyle );
		labelStyle=null;
	}
	
	

	private void Logic()
	{
		// In BONUS3 each zombie flag is cleared before it is acted on, so a kill ends the game or
		// adds a point only once.
		if (gameType==GAMETYPE.BONUS3) {
			if (zombieKilledPlayer) {
				zombieKilledPlayer=false;
				gameOver();
			}
			if (playerKilledZombie) {
				playerKilledZombie=false;
				score++;
			}
		}
		// A junction value of 8 switches obstacle spawning to its true variant for this frame.
		if (junction==8) {
			AddObsticle(true);
		}
		else {
			AddObsticle(false);
		}
		doCollision();
		AddBonus();
		doStage();
	    // Each missed bonus adds 0.1 to the colour effect, capped at 1: 4 misses give 0.4, and 12
	    // give 1.0.
	    float colorP=0.1f*missedBonus;
	    if (colorP>1.0f) colorP=1.0f;
		bwToColourScript.effectAmount=colorP;
		// The camera eases toward cameraEndPosV and cameraEndRotV with a 3-second smooth time, and
		// cameraVelocity and cameraRotVelocity carry the damping state between frames.
		cameraMain.transform.localPosition = Vector3.SmoothDamp(cameraMain.transform.localPosition, cameraEndPosV, ref cameraVelocity, 3.0f);
		cameraMain.transform.localEulerAngles=Vector3.SmoothDamp(cameraMain.transform.localEulerAngles, cameraEndRotV, ref cameraRotVelocity, 3.0f);

	}
	
	private bool userTappedScreen()
	{
		// On touch devices, any touch that ended or was cancelled this frame counts as a tap.
		// Otherwise only a left mouse release counts.
		if (doTouch) {
			if (Input.touchCount > 0) {
			 	foreach (Touch touch in Input.touches) {
					switch (touch.phase) {
			            case TouchPhase.Ended:
							return true;
			            case TouchPhase.Canceled:
							return true;
					}
			  	}
			}
		}
		else {
		 	if (Input.GetMouseButtonUp(0)) {
				return true;
			}
		}
		return false;
	}

	private void doCollision() {
		// The crash box copies the player's position and rotation, then takes a fixed scale of 0.4
		// by 0.6 by 0.6.
		gameOverCollision.transform.localPosition=player_modelObj.model.transform.localPosition;
        gameOverCollision.transform.eulerAngles=player_modelObj.model.transform.eulerAngles;
		Vector3 pos = gameOverCollision.transform.localPosition;
		Vector3 scale = gameOverCollision.transform.localScale;
		float lft=player_modelObj.model.transform.renderer.bounds.size.z*2.5f;
		pos.z=player_modelObj.model.transform.localPosition.z-lft;
	    scale.x=0.4f;
		scale.y=0.6f;
		scale.z=0.6f;
		// The box's final depth is pinned at z -13.5 and sits one unit above the player.
		pos.z=-13.5f;
		pos.y=pos.y+1;
		gameOverCollision.transform.localScale = scale;
		gameOverCollision.transform.localPosition=pos;
		// A crash spawns the game-over particles only once per life (while gameOverParticleObj is null); only
		// NORMAL, STORMY and BONUS1 end the game here, other modes survive contact.
		if (isBoundsIntercepting(gameOverCollision.transform.renderer.bounds, obstacleList)) {
            gameSoundScript.playStopSound(gameSoundScript.audioCrash,true,0);
			if (gameOverParticleObj==null) {
				gameOverParticleObj=Instantiate(particleGameOver,player_modelObj.model.transform.localPosition,Quaternion.identity) as GameObject;	 
				pos = gameOverParticleObj.transform.localPosition;
				pos.y = pos.y + 4f;
				gameOverParticleObj.transform.localPosition = pos;
		    	gameOverParticleObj.SetActive(true);
			}
			if (gameType==GAMETYPE.NORMAL || gameType==GAMETYPE.STORMY || gameType==GAMETYPE.BONUS1)
				gameOver();
		}
		// Only one pickup is handled per frame. The break is also required because removing from
		// bonusList inside foreach would invalidate the enumerator. Each pickup adds 1 to
		// bonusScore and coins and lowers missedBonus by 1, floored at 0.
		foreach ( GameObject bonus in bonusList ) {
			if (bonus.GetComponent<CollisionScript>().playerHit) {
				gameSoundScript.playOneShotSound(gameSoundScript.audioPickedUpBonus,1f);
				GameObject go=Instantiate(particleBonus,bonus.transform.localPosition,Quaternion.identity) as GameObject;	
				pos = go.transform.localPosition;
				pos.z--;
				go.transform.localPosition=pos;
				go.SetActive(true);
				bonusScore++;
				coins++;
				missedBonus--;
				if (missedBonus<0)
					missedBonus=0;
				bonusList.Remove(bonus);
				Destroy(bonus);
				break;
			}
		}
	}

	/// <summary>
	/// Returns true when the candidate's renderer bounds intersect those of any other list member,
	/// skipping the candidate itself. An empty list gives false.
	/// </summary>
	private bool isOverlapping(GameObject candidate, List<GameObject> others)
	{
		foreach ( GameObject other in others ) {
			if (other!=candidate) {
				Bounds myBounds=candidate.transform.renderer.bounds;
			    if (myBounds.Intersects(other.transform.renderer.bounds))
					return true;
			}
		}
		return false;
	}
	
    /// <summary>
    /// Uses a BoxCollider's bounds when one exists and renderer bounds otherwise, and stores the
    /// first hit in lastCollision. A null entry, including a destroyed object, stops the scan with
    /// false, so entries after it are not tested.
    /// </summary>
    private bool isBoundsIntercepting(Bounds candidate, List<GameObject> others)
    {
        foreach (GameObject other in others)
        {
			if (other==null)
				return false;
			if (other.GetComponent<BoxCollider>()) {
		        if (candidate.Intersects(other.GetComponent<BoxCollider>().bounds)) {
					lastCollision=other;
		            return true;
				}
			}
			else
			{
		        if (candidate.Intersects(other.transform.renderer.bounds)) {
					lastCollision=other;
		            return true;
				}
			}
        }
        return false;
    }
		
    /// <summary>
    /// The candidate bounds are not used. The method looks in column 2 of mapData for a T-junction
    /// mesh in rows mapRow-8 to mapRow-4, each clamped to 0; for mapRow 6 it checks rows 0, 0, 0, 1
    /// and 2. mapData.Length/MAX_WIDTH_X_MAP is the row count.
    /// </summary>
    private bool isBoundsInterceptingJunction(Bounds candidate, int mapRow)
    {
	    print("mapData "+mapData.Length+" mapRow "+mapRow);
		//mapRow is the maprow where players on, need to loko for maprow lines -1 the map area (8) lines before their position
		if (mapRow>=(mapData.Length/MAX_WIDTH_X_MAP)-1) { // not started at the right place, can't be intercepting
			return false;
		}
		if (mapData[2,mapRow].modelObj.model==null) {
			return false;
		}
		
	    print(mapData[2,mapRow].modelObj.model.name);
		int drs8=mapRow-8;
		if (drs8<0)	drs8=0;
		int drs7=mapRow-7;
		if (drs7<0)	drs7=0;
		int drs6=mapRow-6;
		if (drs6<0)	drs6=0;
		int drs5=mapRow-5;
		if (drs5<0)	drs5=0;
		int drs4=mapRow-4;
		if (drs4<0)	drs4=0;
		if (mapData[2,drs8].modelObj.model && mapData[2,drs8].modelObj.model.name=="road_t_mesh(Clone)") {// the JUNCTION is 8 rows away
			return true;
		}
		else		
		if (mapData[2,drs7].modelObj.model && mapData[2,drs7].modelObj.model.name=="road_t_mesh(Clone)") {
			return true;
		}
		else		
		if (mapData[2,drs6].modelObj.model && mapData[2,drs6].modelObj.model.name=="road_t_mesh(Clone)") {
			return true;
		}
		else		
		if (mapData[2,drs5].modelObj.model && mapData[2,drs5].modelObj.model.name=="road_t_mesh(Clone)") {
			return true;
		}
		else		
		if (mapData[2,drs4].modelObj.model && mapData[2,drs4].modelObj.model.name=="road_t_mesh(Clone)") {
			return true;
		}
		return false;
    }
	
    /// <summary>
    /// Uses renderer bounds only and returns the first intersecting object, which is also stored in
    /// lastCollision, or null.
    /// </summary>
    private GameObject retBoundsIntercepting(Bounds candidate, List<GameObject> others)
    {
        foreach (GameObject other in others)
        {
	        if (candidate.Intersects(other.transform.renderer.bounds)) {
				lastCollision=other;
	            return other;
			}
        }
        return null;
    }

	private void MoveRoad()
	{
		int lastRow=-1;
		// When junction is 0, the countdown is refilled from the int form of Random.Range, whose
		// upper bound is exclusive: 2..199, then 2..99 after stage 5 and 2..49 after stage 7. When
		// the countdown reaches 0, junction becomes JUNCTION_BOTH.
		if (junction==0) {
			if (junctionCount==0) {
                int maxJunctionCount = 200;
                if (stage > 5)
                    maxJunctionCount = 100;
                if (stage > 7)
                    maxJunctionCount = 50;
                junctionCount=Random.Range(2,maxJunctionCount);
			}
			else {
				junctionCount--;
				if (junctionCount==0){
					junction=JUNCTION_BOTH;
				}
			}
		}
		for ( int x=0; x<MAX_WIDTH_X_MAP; x++ ) {
			for ( int y=0; y<MAX_DEPTH_Y_MAP; y++ ) {
				if (mapData[x,y].modelObj.model) {
					Vector3 pos=mapData[x,y].modelObj.model.transform.localPosition;
					pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
					// A tile past z 12 marks its row for recycling and records its depth in
					// offset. If several rows pass in one frame, only the last one found in scan
					// order is recycled.
					if (pos.z>12f) {
						lastRow=y;
						offset=pos.z;
					}
					mapData[x,y].modelObj.model.transform.localPosition = pos;
				}
			}
		}
		if (lastRow!=-1) {
			DestroyRow(lastRow);
			// The freed row index goes straight back to CreateRow, so the same mapData slot is
			// reused rather than rows being shifted.
			CreateRow(lastRow,MAX_DEPTH_Y_MAP);
		}
	}
	
	private void MoveObjects()
	{
		if (gameType==GAMETYPE.STORMY) {
			// Int Random.Range excludes its maximum, so the storm drifts -0.45..+0.45 in x within
			// ±12, and -0.5..+0.45 in z within -50..1.
			float mover=Random.Range(-9,10);
			stormPos.x+=mover*0.05f;
			if (stormPos.x<-12)
				stormPos.x=-12;
			if (stormPos.x>12)
				stormPos.x=12;
			mover=Random.Range(-10,10);
			stormPos.z+=mover*0.05f;
			if (stormPos.z<-50)
				stormPos.z=-50;
			if (stormPos.z>1)
				stormPos.z=1;
			storm.transform.localPosition = stormPos;
            Transform tornado = storm.transform.FindChild("CFXM_Tornado_Big_Looped");
            if (tornado != null)
            {
                Bounds tornadoBounds = tornado.gameObject.renderer.bounds;
                GameObject killed = null;
                // The last obstacle overlapping the tornado that is not parented under "Player"
                // gets an explosion force of 5500, centred on the world origin with radius 8 and
                // upward modifier 2.
                for (int i = 0; i < obstacleList.Count; i++)
                {
                    GameObject obstacle = obstacleList[i];
                    if (obstacle != null)
                    {
                        if (
                            obstacle.renderer.bounds.Intersects(tornadoBounds)
                            &&
                            obstacle.gameObject.transform.parent.name != "Player"
                            )
                            killed = obstacle;

                    }
                }
                if (killed && killed.rigidbody)
                {
                    Vector3 explodeVector = new Vector3(0, 0, 0);
                    killed.rigidbody.AddExplosionForce(5500.0f, explodeVector, 8f, 2f);
                }
            }
		}
		// Obstacles scroll toward +z each frame.
		for (int i=0; i < obstacleList.Count; i++ )
		{	
            GameObject obstacle = obstacleList[i];
			Vector3 pos=obstacle.transform.localPosition;
			if (pos.y<0)
				pos.y=0;
			pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
			if (gameType!=GAMETYPE.STORMY && pos.y>10f)  {
				Destroy ( obstacle );
				obstacleList.RemoveAt(i--);		
			}
			else {
				// Engine audio turns on once a car passes z -43, with pitch 0.5 + playerSpeed.
				if (pos.z>-43f  && soundIsOn==1 && obstacle.transform.audio!=null) { // engine sound cars approaching
					obstacle.transform.audio.enabled=true;
					obstacle.transform.audio.pitch=0.5f+playerSpeed*1.0f;
				}
			    if (gameType==GAMETYPE.BONUS3 && obstacle.tag=="KILLERZOMBIE") {
					obstacle.transform.LookAt(player_modelObj.model.transform.localPosition);
				}
				// In BONUS2, any obstacle reaching z 0 without the PLAYERHIT tag ends the game,
				// and the method returns at once.
				if (gameType==GAMETYPE.BONUS2 && pos.z>0 && obstacle.tag!="PLAYERHIT") {
					gameOver();
				    return;	
				}	
				// An obstacle passing z 20 scores a point, except in BONUS3 where zombie kills
				// score. The stage is then recomputed: scores above 5, 15 and 30 give stages 1, 2
				// and 3, and above 45 (score-30)/LATER_STAGE_SPLIT is added. If that constant were
				// 10, a score of 50 would give stage 5.
				if (pos.z>20f)
				{
					if (gameType!=GAMETYPE.BONUS3)
						score++;
					Destroy(obstacle);
					obstacleList.RemoveAt(i--);
					//score affects the STAGE number
					int sn=0;
					if (score>5)
						sn++;
					if (score>15)
						sn++;
					if (score>30)
						sn++;
					if (score>45) {
						int sc=score-(5+10+15);
						sc=sc/LATER_STAGE_SPLIT;
						sn+=sc;
					}
					if (sn!=stage) {
						stage=sn;
						changeStage();
					}
				}
				else if (obstacle.rigidbody) {
					obstacle.transform.rigidbody.transform.localPosition = pos;
				}
				else {
					obstacle.transform.localPosition = pos;
				}
			}
		}
	}
	/// <summary>
	/// Reflects the target through goMove: with goMove at the origin and the target at (3,0,4),
	/// goMove looks at (-3,0,-4).
	/// </summary>
	private void LookAwayFrom(GameObject goTarget, GameObject goMove)
	{
		Vector3 targetPos = goTarget.transform.position;		//enemy position
		targetPos = 2 * goMove.transform.position - targetPos;	// our position * 2 - target = look away from target
		goMove.transform.LookAt(targetPos);					// call unity3d to face it
	}
	private void moveScenery()
	{
		// Destroy takes effect at the end of the frame, so setting the position after it still
		// touches a live object. Null scenery entries are skipped but stay in the list.
		for (int i=0; i < sceneryList.Count; i++)
		{	
            GameObject gob = sceneryList[i];
			if (gob) {
				Vector3 pos=gob.transform.localPosition;
				pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
				if (pos.z>20f) {
					Destroy ( gob );
					sceneryList.RemoveAt(i--);		
				}
				gob.transform.localPosition = pos;
			}
		}
		for (int i=0; i < propsList.Count; i++)
		{	
            GameObject gob = propsList[i];
			Vector3 pos=gob.transform.localPosition;
			pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
			// Dust storms live until z 20 and push their emitter's world velocity by twice the
			// frame's scroll, so their particles keep up with the road. Other props go at z 0.
			if (gob.name=="Dust Storm(Clone)") {
				Vector3 wVel=gob.GetComponent<ParticleEmitter>().worldVelocity;
				wVel.z+=playerSpeed*SPEEDx*Time.deltaTime*2;
				gob.GetComponent<ParticleEmitter>().worldVelocity=wVel;
				if (pos.z>20f) {
					Destroy ( gob );
					propsList.RemoveAt(i--);		
				}
				gob.transform.localPosition = pos;
			}
			else {
				if (pos.z>0f) {
					Destroy ( gob );
					propsList.RemoveAt(i--);		
				}
				gob.transform.localPosition = pos;
			}
		}
	}

	private void movePavement()
	{
		for (int i=0; i < pavementList.Count; i++)
		{	
            GameObject gob = pavementList[i];
			// Rigidbody pedestrians are pushed forward relative to their facing, with 90 when the
			// animator's doWalk is set and 180 otherwise, and are then turned to face away from
			// the player. Everything in this list is removed past z 0.
			if (gob.rigidbody) {
				Vector3 pos=gob.transform.rigidbody.transform.localPosition;
				pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
				if (pos.z>0f) {
					Destroy ( gob );
					pavementList.RemoveAt(i--);		
				}
				gob.transform.localPosition = pos;
				Animator animate=gob.GetComponent<Animator>();
				if (animate) {
					if (animate.GetBool("doWalk")) {
						gob.rigidbody.AddRelativeForce(Vector3.forward * 90);
					}
					else {
						gob.rigidbody.AddRelativeForce(Vector3.forward * 180);
					}
				}
			    LookAwayFrom(player_modelObj.model,gob);
			}
			else {
				Vector3 pos=gob.transform.localPosition;
				pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
				if (pos.z>0f) {
					Destroy ( gob );
					pavementList.RemoveAt(i--);		
				}
				gob.transform.localPosition = pos;
			}
		}
	}
	
	private void moveBonus()
	{
		for (int i=0; i < bonusList.Count; i++)
		{	
            GameObject bonus = bonusList[i];
			Vector3 pos=bonus.transform.localPosition;
			pos.z+=playerSpeed*SPEEDx*Time.deltaTime;
			// A bonus that falls below y -10 is removed without penalty. One that passes the
			// player at z 0 counts as missed, which greys the view further in Logic.
			if (pos.y<-10) {
				Destroy ( bonus );
				bonusList.RemoveAt(i--);						
			}				
			else if (pos.z>0f) {
				Destroy ( bonus );
				bonusList.RemoveAt(i--);	
				missedBonus++;
			}
			// A HITBONUS bonus lowers lastCollision, the object last hit in an intersect helper,
			// by one unit each frame.
			if (bonus.tag=="HITBONUS") {
				Vector3 v3=lastCollision.transform.localPosition;
				v3.y--;
				lastCollision.transform.localPosition = v3;
			}
			bonus.transform.localPosition = pos;
		}
	}

	
	private void destroyRoad(){
		for ( int y=0; y<MAX_DEPTH_Y_MAP; y++ ) {
			DestroyRow(y);
		}
	}
	/// <summary>
	/// Destroy does not remove list references, so each destroy method clears its lists after
	/// destroying the objects.
	/// </summary>
	private void destroyAllObjects()
	{
		for (int i=0; i < obstacleList.Count; i++)
		{	
            GameObject obstacle = obstacleList[i];
			Destroy ( obstacle );
		}
		obstacleList.Clear ();
	}	
	private void destoryAllScenery()
	{
		for (int i=0; i < sceneryList.Count; i++)
		{	
            GameObject gob = sceneryList[i];
			Destroy ( gob );
		}
		sceneryList.Clear ();
		for (int i=0; i < pavementList.Count; i++)
		{	
            GameObject gob = pavementList[i];
			Destroy ( gob );
		}
		pavementList.Clear ();
		for (int i=0; i < propsList.Count; i++)
		{	
            GameObject gob = propsList[i];
			Destroy ( gob );
		}
		propsList.Clear ();
	}	
	private void destoryAllBonus()
	{
		for (int i=0; i < bonusList.Count; i++)
		{	
            GameObject bonus = bonusList[i];
			Destroy ( bonus );
		}
		bonusList.Clear ();
	}

	/// <summary>
	/// showStage is the 1-based form of stage. Random.Range(0,10) gives 0..9 and 7..9 collapse to
	/// 6, so scene 6 comes up 40% of the time and 0..5 each 10%.
	/// </summary>
	private	void changeStage() {
		showStage=stage+1;
		stageScene=Random.Range(0,10);
		if (stageScene>6)
			stageScene=6;
	}
	private	void doStage() {
	}

	private void inputLeftRight(){
		// Input is ignored while a message is open (messOn not -1) or activeAgeGate is set.
		if (messOn!=-1)
			return;
		if (chartboostGameScript.activeAgeGate)
			return;
		if (doTouch) {
			if (Input.touchCount > 0) {
				foreach (Touch touch in Input.touches) {
					switch (touch.phase) {
			            case TouchPhase.Began:
							purchaseTap=0;
			                isSwipe=true;
			                fingerStartTime=Time.time;
			                fingerStartPos=touch.position;
			                break;
						
			            case TouchPhase.Canceled:
			                isSwipe=false;
			                break;

			            case TouchPhase.Ended:
			                float gestureTime = Time.time-fingerStartTime;
			                float gestureDist = (touch.position-fingerStartPos).magnitude;
			                // A swipe must finish within maxSwipeTime and travel more than
			                // minSwipeDist. Vertical swipes set swipeType but trigger nothing, and
			                // any other release counts as a tap unless purchaseTap is latched at
			                // 9.
			                if ( isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){
			                    Vector2 direction = touch.position - fingerStartPos;
			                    Vector2 swipeType = Vector2.zero;
			                    // A swipe with more sideways than vertical travel is horizontal.
			                    // Right swipes step selectedVehicle up, left swipes step it down.
			                    if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
			                    {
			                        swipeType = Vector2.right * Mathf.Sign(direction.x);
									if (swipeType.x>0)
										selectVehicleU();
									else
										selectVehicleD();
			                    }else{
			                        swipeType = Vector2.up * Mathf.Sign(direction.y);
			                    }
							}
							else {
								if (purchaseTap!=9)
									purchaseTap=1;
							}
							break;
					}
				}
			}
		}
		else {	
			if (Input.GetMouseButtonDown (0)) {
				purchaseTap=0;
			}
			if (Input.GetMouseButtonUp (0)) {
				// Mouse releases within 40 pixels of the left or right screen edge are ignored.
				if (Input.mousePosition.x<40f) return;
				if (Input.mousePosition.x>Screen.width-40) return;
				if (purchaseTap!=9)
					purchaseTap=1;
			}
		}
	}

	/// <summary>
	/// Steps the selection and slides the lineup by SELECT_GAP. If the step leaves
	/// 0..selectList.Count-1 it is undone, so the index stays valid; selectVehicleD mirrors this at
	/// 0.
	/// </summary>
	private void selectVehicleU() {
		selectedVehicle++;
		if (selectedVehicle<selectList.Count) {
			vehicleLineupPos.x-=SELECT_GAP;
		}
		else
			selectedVehicle--;
	}
	private void selectVehicleD() {
		selectedVehicle--;
		if (selectedVehicle>=0) {
			vehicleLineupPos.x+=SELECT_GAP;
		}
		else
			selectedVehicle++;		
	}

	private void PlayerInput()
	{
		// After waitUp is set, input stays blocked until a frame with no touches and no mouse
		// press, and that frame is still skipped.
		if (waitUp) {
			if (Input.touchCount == 0 && !Input.GetMouseButtonDown (0)) {
				waitUp=false;
			}
			return;
		}

		if (doTouch) {
			// With a tyre left, a second touch whose first touch begins stops the car: speed drops
			// to 0.1 and playerSpeedPos to 0. With no tyres left, the same touch falls through to
			// a lane change.
			if (Input.touchCount > 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Began && tyres>0) {
					tyres--;
					playerSpeedPos=0f;
					playerSpeed=0.1f;
					return;
				}
			}
			if (Input.touchCount > 0) {
				if (Input.GetTouch(0).phase == TouchPhase.Began){
					ChangeLane(0);
				}
			}
		}
		else {
			// With tyres left, the first click starts a 0.2-second timer. A second press before
			// the timer check fires spends a tyre; otherwise the lane changes once 0.2 seconds
			// pass, so single clicks act late. Without tyres, clicks change lane at once.
			if (tyres > 0) {
			float doubleClickSecond=0.2f;
				if (Input.GetMouseButtonDown (0)) {
					if (one_click == false) // first click no previous clicks
					{
						one_click = true;
						timer_for_double_click = Time.time; // save the current time
					}else// second click
					{
						one_click = false;
						tyres--;
						playerSpeedPos=0f;
						playerSpeed=0.1f;
					}
				}
				else
				if (one_click && (Time.time - timer_for_double_click) > doubleClickSecond && one_click == true) // it is one click but it ws not within double click time
				{
					one_click = false;
					ChangeLane(0);
				}
				
			}
			else {
				if (Input.GetMouseButtonDown (0)) {
					ChangeLane(0);
				}
			}
		}
	}
}
