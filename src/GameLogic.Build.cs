/*
 * Builds the scrolling road world one map row at a time, spawns the player, lineup, obstacle,
 * scenery, pavement, prop and bonus models, and moves the player between two lanes. CreateRow
 * drives the row builders in a fixed order. Tiles are stored in mapData so DestroyRow can remove
 * them, and other spawns are parented under containers and added to their own lists. The
 * isNew*PosOk checks move a candidate object and test its widened renderer bounds against those
 * lists. MovePlayer runs each frame: it first eases position and tilt, then ramps playerSpeed
 * toward a target set by the stage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SmartLocalization;

public partial class GameLogic : MonoBehaviour {

	/// <summary>
	/// Calls UpdatePlayerPos first, so that frame's movement uses the previous frame's playerSpeed.
	/// The switch then picks a target speed from the stage. For example, stage 0 with tyre type 1
	/// gives 1.1*(0.4+0.05)=0.495. Stages above 11, and negative ones, use the default
	/// 1.1*(1+tyreBonus).
	/// </summary>
	void MovePlayer(){

		UpdatePlayerPos ();

		float s = 1.1f;

		float speed = 1.0f*s;

		float tyreBonus=0f;
		if(gameModels.vechicleTyre[selectedVehicle]==1){
			tyreBonus=0.05f;
		}
		
		switch(stage){
		case 0:
			speed = s*(0.4f+tyreBonus);
			
			break;
		case 1:
			speed = s*(0.45f+tyreBonus);
			break;
		case 2:
			speed = s*(0.5f+tyreBonus);
			break;
		case 3:
			speed = s*(0.55f+tyreBonus);
			break;
		case 4:
			speed = s*(0.6f+tyreBonus);
			break;
		case 5:
			speed = s*(0.65f+tyreBonus);
			break;
		case 6:
			speed = s*(0.7f+tyreBonus);
			break;
		case 7:
			speed = s*(0.75f+tyreBonus);
			break;
		case 8:
			speed = s*(0.8f+tyreBonus);
			break;
		case 9:
			speed = s*(0.9f+tyreBonus);
			break;
		case 10:
			speed = s*(0.95f+tyreBonus);
			break;
		case 11:
			speed = s*(1f+tyreBonus);
			break;

		default:
			speed = s*(1f+tyreBonus);
			break;
		}


		// A new target restarts the ramp at 0, so the speed eases toward the new value instead of
		// jumping to it.
		if(speed!=oldMaxSpeed){
			oldMaxSpeed = speed;
			
			playerSpeedPos = 0;
		}
		
		
		
		// playerSpeedPos is the Lerp fraction. At accel 0.2 and 60 fps it grows about 0.0033 per
		// frame. Because Lerp starts each frame from the current playerSpeed, the speed closes in
		// faster than the fraction alone suggests. Once the fraction reaches 1 it is held there,
		// and playerSpeed equals the target.
		if(playerSpeedPos<1.0f){
			playerSpeedPos+=getVehicleAccel()*Time.deltaTime; 
		}else{
			playerSpeedPos = 1.0f;
		}
		
		
		playerSpeed = Mathf.Lerp(playerSpeed, speed, playerSpeedPos);
		
	}

	/// <summary>
	/// Returns 0.2 when selectedVehicle is 1 or less, and 0.3 for every higher index.
	/// </summary>
	float getVehicleAccel(){
		float ac = 0.2f;

		if(selectedVehicle>1){
			ac = 0.3f;
		}

		return ac;
	}

		/// <summary>
		/// Places a grass tile at x 38.5 in the same row depth as the road. It stores the tile in
		/// mapData column 4, the same cell that CreateTileLeft3 to 5 write to.
		/// </summary>
		void CreateTileLeft6(int mapRow, float y, float z ){
			Vector3 posInit = new Vector3(38.5f,y,0f);
			Vector3 rot = new Vector3(0,90,0);
			GameObject model = gameModels.grass_square;
			CreateTileModel3D (model, new Vector2( 4, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);
				
	}
			
	void CreateTileLeft5(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(33.5f,y,0f);
		Vector3 rot = new Vector3(0,90,0);
		GameObject model = gameModels.grass_square;

		CreateTileModel3D (model, new Vector2( 4, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);

	}
	
		void CreateTileLeft4(int mapRow, float y, float z ){
				Vector3 posInit = new Vector3(28.5f,y,0f);
				Vector3 rot = new Vector3(0,90,0);
				GameObject model = gameModels.grass_square;
		CreateTileModel3D (model, new Vector2( 4, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);
			
		}
	
		void CreateTileLeft3(int mapRow, float y, float z ){
				Vector3 posInit = new Vector3(23.5f,y,0f);
				Vector3 rot = new Vector3(0,90,0);
				GameObject model = gameModels.grass_square;
		CreateTileModel3D (model, new Vector2( 4, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);
			
		}

	/// <summary>
	/// Only adds scenery and props here, and only on non-junction rows. The int Random.Range adds 0
	/// to 9 to the scenery x beyond SCENERY_X+12.
	/// </summary>
	void CreateTileLeft2(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(19.6f,y,0f);
		Vector3 rot = new Vector3(0,90,0);
		GameObject model = gameModels.grass_square;
		if(junction==0){
			AddScenery(mapRow,SCENERY_X+12+UnityEngine.Random.Range(0,10));
			
			addProps(new Vector3(18f, 0.3f, (z * FLOOR_TILE_DEPTH)+offset));

		}
	}
	
	/// <summary>
	/// Scenery sits at SCENERY_X. Props go at x 12.5, which is 2.2 inside this tile's x.
	/// </summary>
	void CreateTileLeft1(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(14.7f,y,0f);
		Vector3 rot = new Vector3(0,90,0);
		GameObject model = gameModels.grass_square;
		if(junction==0){
			AddScenery(mapRow,SCENERY_X);
			
			
			addProps(new Vector3(14.7f-2.2f, 0.3f, (z * FLOOR_TILE_DEPTH)+offset));

		}
	}
	

	
	
	/// <summary>
	/// Vehicles at or above TRUCK_WATER get a water tile raised 3 units. On a non-junction row
	/// where showStage is set, the tile variant carrying stage text is used instead.
	/// </summary>
	void CreateRoadLeft(int mapRow, float y, float z){
		GameObject model;
		if(selectedVehicle>=(int)VEHICLE.TRUCK_WATER){
			model = gameModels.water_square;
			
			y+=3;
		}else{
			model = gameModels.road_straight;
		}
		if(showStage!=0 && junction==0){
			if(selectedVehicle>=(int)VEHICLE.TRUCK_WATER){
				model = gameModels.water_straightText;
			}else{
				model = gameModels.road_straightText;
			}
		}

		// The road goes one row ahead, at (z+1), unlike the grass tiles. CreateTileModel3D reads
		// showStage to fill the text, so it must run before showStage is cleared below.
		CreateTileModel3D (model, new Vector2( 6, mapRow ), new Vector3 (9.7f, y, (z + 1)* FLOOR_TILE_DEPTH+offset), new Vector3(0,90,0));

		// Clearing showStage after the first non-junction row shows the stage label once. While a
		// junction is running, the label waits until after it.
		if(junction==0){
			showStage = 0;
		}
		// For vehicle 24, smokeCount counts down per row and a dust effect spawns when it drops
		// below 0. Starting from -1, that is one effect every 6 rows: spawn, then 4, 3, 2, 1, 0,
		// then spawn again.
		if(selectedVehicle == 24){
			if(smokeCount<0){
				smokeCount = 4;
				GameObject effect = (GameObject) Instantiate(gameModels.dust, new Vector3 (0f, 10f, (z + 1)* FLOOR_TILE_DEPTH+offset), Quaternion.identity);
				effect.transform.parent = obstacles.transform;
				// The emitter's world velocity is pushed along +z, and the effect is tracked in
				// propsList with the other props.
				Vector3 spd = effect.GetComponent<ParticleEmitter>().worldVelocity;

				spd.z = 30;
				effect.GetComponent<ParticleEmitter>().worldVelocity = spd;
				propsList.Add (effect);
			}else{
				smokeCount--;
			}
		}
		// lampCount is maintained by CreateRoadRight, which CreateRow calls after this method. So
		// this check sees the value left by the previous row.
		if(junction==0 && lampCount==0){
			addLampost(new Vector3 (9f, 0f, (z + 1)* FLOOR_TILE_DEPTH+offset), new Vector3(0,90,0));
		}
		float rx = UnityEngine.Random.Range(5, 10);
		addPeople(new Vector3(rx, 0f, (z + 1)* FLOOR_TILE_DEPTH+offset));


		// Road detail is skipped while isRoadWorks is non-zero. Signs are skipped on junction
		// rows.
		if(isRoadWorks==0){
			addRoadDetail(new Vector3 (1f, 0.3f, (z + 1)* FLOOR_TILE_DEPTH+offset), new Vector3 (0f, 0f, 0f));
		}
		if(junction==0){
			addSign(new Vector3 (7f, 0f, (z + 1)* FLOOR_TILE_DEPTH+offset), new Vector3(0,0,0));
		}
	}
	
	/// <summary>
	/// Builds the right-hand road or water tile in column 7, turned 270 degrees and placed at z
	/// rather than z+1.
	/// </summary>
	void CreateRoadRight(int mapRow, float y, float z ){
		GameObject model;
		if(selectedVehicle>=(int)VEHICLE.TRUCK_WATER){
			model = gameModels.water_square;
			
			y+=3;
		}else{
			model = gameModels.road_straight;
		}
		CreateTileModel3D (model, new Vector2( 7, mapRow ), new Vector3 (-10.28f, y, z* FLOOR_TILE_DEPTH+offset), new Vector3(0,270,0));
		// On road, every row gets a lamppost and lampCount is reset to 4. On water, lampposts come
		// from the countdown: 0 places one and sets 4, then 3, 2, 1, 0. That gives a lamppost
		// every 5 rows, on the same rows the left side sees 0.
		if(model==gameModels.road_straight ||  (model==gameModels.water_square && lampCount==0)){
			lampCount=4;
			addLampost(new Vector3 (-9.28f, 0f, z* FLOOR_TILE_DEPTH+offset), new Vector3(0,270,0));
		}else{
			lampCount--;
			if(lampCount<0){
				lampCount = 0;
			}
		}
		float rx = UnityEngine.Random.Range(-5, -10);
		addPeople(new Vector3(rx, 0f,  z* FLOOR_TILE_DEPTH+offset));
		if(junction==0){
			addSign(new Vector3 (-7.6f, 0f, (z + 1)* FLOOR_TILE_DEPTH+offset), new Vector3(0,180,0));
		}
	}

	/// <summary>
	/// Only adds scenery on the right at -SCENERY_X, and only on non-junction rows.
	/// </summary>
	void CreateTileRight1(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(-15.3f,y,0f);
		Vector3 rot = new Vector3(0,-90,0);
		GameObject model = gameModels.grass_square;
		if(junction==0){
			AddScenery(mapRow,-SCENERY_X);
		}

	}

	/// <summary>
	/// Grass at x -18.1 is stored in mapData column 8, the same cell that CreateTileRight3 writes
	/// to.
	/// </summary>
	void CreateTileRight2(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(-18.1f,y,0f);
		Vector3 rot = new Vector3(0,-90,0);
		GameObject model = gameModels.grass_square;

		CreateTileModel3D (model, new Vector2( 8, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);
		
	}

	void CreateTileRight3(int mapRow, float y, float z ){
		Vector3 posInit = new Vector3(-23.1f,y,0f);
		Vector3 rot = new Vector3(0,-90,0);
		GameObject model = gameModels.grass_square;
		CreateTileModel3D (model, new Vector2( 8, mapRow ), new Vector3 (posInit.x, posInit.y, posInit.z + ((z * FLOOR_TILE_DEPTH)+offset)), rot);
		
	}

	/// <summary>
	/// Instantiates at the origin, then parents the tile to gameMap before setting local rotation
	/// and position, so pos is relative to the map. The mapData cell keeps the instance so
	/// DestroyTile can remove it later.
	/// </summary>
	void CreateTileModel3D(GameObject model, Vector2 mapPos, Vector3 pos, Vector3 rot){
		
		mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model = (GameObject)Instantiate(model, new Vector3(0,0,0), Quaternion.identity);
		
		mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model.transform.parent = gameMap.transform;
		mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model.transform.localEulerAngles = rot;		
		mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model.transform.localPosition = pos;
		
		mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model.layer = 0;


		// Only models with a Game3DText child are touched. The child is hidden when showStage is
		// 0. Otherwise it shows the localized "ZiggyRoad.Stage" text followed by the number; for
		// example, showStage 3 appends "3".
		Transform t = mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model.transform.FindChild("Game3DText");
		if(t!=null){
			if(showStage==0){
				t.gameObject.SetActive(false);
			}else{
				t.gameObject.SetActive(true);

				t.gameObject.GetComponent<TextMesh>().text = smartLanguages.getText("ZiggyRoad.Stage")+showStage.ToString();
			}

		}

	}
	
	/// <summary>
	/// junction counts down one per row. The junction model is placed in column 0 only on the row
	/// where the count is 8. While it is above 0, the builders skip scenery, props, signs and stage
	/// text.
	/// </summary>
	void CreateRow(int mapRow, float zPos) {
		if(junction>0){
			if(junction==8){
				CreateTileModel3D (gameModels.road_junction, new Vector2( 0, mapRow ), new Vector3 (9.7f, 0.3f, (zPos )* FLOOR_TILE_DEPTH+offset), new Vector3(0,0,0));
			}	

			junction--;
		}


		// CreateRoadLeft must run first so the stage text is used and cleared before other tiles.
		// CreateRoadRight runs last, so it updates lampCount for the next row's left side.
		float y = 0f;
			CreateRoadLeft(mapRow, y, zPos);
			CreateTileLeft2(mapRow, y, zPos);
			CreateTileLeft1(mapRow, y, zPos);
			CreateTileRight1(mapRow, y, zPos);
			CreateRoadRight(mapRow, y, zPos);
	}





	/// <summary>
	/// Walks every column of the row up to MAX_WIDTH_X_MAP.
	/// </summary>
	void DestroyRow(int row){
		for (int col = 0; col < MAX_WIDTH_X_MAP; col++) {
			DestoryTile (new Vector2(col, row));
		}
	}
	void DestoryTile(Vector2 mapPos){

		// The Unity object check skips cells that never held a model or whose model is already
		// destroyed.
		if (mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model) {
			Destroy( mapData[(int)mapPos.x,(int)mapPos.y].modelObj.model);
		}
	}


	
	
	/// <summary>
	/// Without a model it only logs and returns, leaving player_modelObj unchanged. The incoming
	/// rot.x and rot.y are discarded. The sweet models are stood up with x 270, and every model
	/// except sweet2 and sweet2a faces 180 on y.
	/// </summary>
	void CreateVehicleModel3D(GameObject model, Vector3 pos, Vector3 rot){

		if(model==null){
			print ("CreateVehicleModel3D model = null");
			return;
		}

			rot.y = 0;
			rot.x=0;

			if(model==gameModels.vehicle_Model_sweet1 ||
			   model==gameModels.vehicle_Model_sweet2 || model==gameModels.vehicle_Model_sweet2a ||
			   model==gameModels.vehicle_Model_sweet3 || model==gameModels.vehicle_Model_sweet3a ||
			   model==gameModels.vehicle_Model_sweet4 || model==gameModels.vehicle_Model_sweet4a ||
			   model==gameModels.vehicle_Model_sweet5 || model==gameModels.vehicle_Model_sweet5a ||
			   model==gameModels.vehicle_Model_sweet6 || model==gameModels.vehicle_Model_sweet6a ||
			   model==gameModels.vehicle_Model_sweet7 || model==gameModels.vehicle_Model_sweet7a){
				rot.x = 270;
			}


			if(model==gameModels.vehicle_Model_sweet2 || model==gameModels.vehicle_Model_sweet2a){
				rot.y = 0;
			}else{
				rot.y = 180;
			}


			player_modelObj.model = (GameObject)Instantiate(model, pos, Quaternion.identity);
			player_modelObj.model.transform.parent = player.transform;
			player_modelObj.model.transform.localEulerAngles = rot;
			// pos is used as the spawn position and then reapplied as a local position under the
			// player, so the final placement is relative to the player object.
			player_modelObj.model.transform.localPosition = pos;
			player_modelObj.model.layer = 0;
			

			// The height is frozen except in the BONUS1 and STORMY game types, where the vehicle
			// can move vertically.
			if( gameType!=GAMETYPE.BONUS1 && gameType!=GAMETYPE.STORMY){
				player_modelObj.model.transform.rigidbody.constraints =  RigidbodyConstraints.FreezePositionY;
			}

	}


	
	/// <summary>
	/// Lineup vehicles are made kinematic and gravity-free so physics leaves them where they are
	/// placed. rot is not applied.
	/// </summary>
	void CreateSelectVehicleModel3D(GameObject model, Vector3 pos, Vector3 rot){
		if(model==null){
			print ("CreateSelectVehicleModel3D model = null");
			return;
		}
		var lineupVehicle = (GameObject)Instantiate(model, pos, Quaternion.identity);
		lineupVehicle.rigidbody.isKinematic = true;
		lineupVehicle.rigidbody.useGravity = false;
		lineupVehicle.transform.parent = vehicleLineup.transform;
		selectList.Add (lineupVehicle);

	}
	
	/// <summary>
	/// Uses the same orientation rules as CreateVehicleModel3D, but applies the rotation at spawn
	/// through Quaternion.Euler.
	/// </summary>
	void CreateObstacleModel3D(GameObject model, Vector3 pos, Vector3 rot){

		rot.y = 0;
		rot.x=0;
		
		
		if(model==gameModels.vehicle_Model_sweet1 ||
		   model==gameModels.vehicle_Model_sweet2 ||  model==gameModels.vehicle_Model_sweet2a ||
		   model==gameModels.vehicle_Model_sweet3 ||  model==gameModels.vehicle_Model_sweet3a ||
		   model==gameModels.vehicle_Model_sweet4 ||  model==gameModels.vehicle_Model_sweet4a ||
		   model==gameModels.vehicle_Model_sweet5 ||  model==gameModels.vehicle_Model_sweet5a ||
		   model==gameModels.vehicle_Model_sweet6 || model==gameModels.vehicle_Model_sweet6a ||
		   model==gameModels.vehicle_Model_sweet7 || model==gameModels.vehicle_Model_sweet7a ){
			rot.x = 270;
		}


		if(model==gameModels.vehicle_Model_sweet2 || model==gameModels.vehicle_Model_sweet2a){
			rot.y = 0;
		}else{
			rot.y = 180;
		}

		var obstacle = (GameObject)Instantiate(model, pos, Quaternion.Euler(rot));
		obstacle.transform.parent = obstacles.transform;
		obstacleList.Add (obstacle);
		obstacle.SetActive(true);


		// In BONUS3 the obstacle plays its walk animation and gets a forward push. When
		// isKillerZombie is set, it is tagged KILLERZOMBIE.
		if(gameType==GAMETYPE.BONUS3){
			Animator animator = obstacle.GetComponent<Animator>();
			animator.SetBool("doWalk",true);
			obstacle.rigidbody.AddRelativeForce(Vector3.forward * 100f);
			if(isKillerZombie){
				obstacle.tag = "KILLERZOMBIE";
			}
		}else if(gameType==GAMETYPE.STORMY){
			// In STORMY, the explosion centre is jittered by -2.00 to 1.99 on each axis, because
			// the int Random.Range gives -200 to 199, divided by 100. The force is 1500 with
			// radius 4 and upward modifier 0.1, which scatters the obstacle unevenly.
			if(obstacle.rigidbody){
				crashCount = UnityEngine.Random.Range(0, 1);
				float rx = UnityEngine.Random.Range(-200, 200)/100f;
				pos.x+=rx;
				rx = UnityEngine.Random.Range(-200, 200)/100f;
				pos.y+=rx;
				rx = UnityEngine.Random.Range(-200, 200)/100f;
				pos.z+=rx;
				obstacle.rigidbody.AddExplosionForce(1500f, pos, 4, 0.1f);

			}
		}
		
	}

	/// <summary>
	/// Unlike the other spawners, this one returns the instance to the caller.
	/// </summary>
	GameObject createPavementModel3D(GameObject model, Vector3 pos, Vector3 rot){
	
		GameObject item = (GameObject)Instantiate(model, pos, Quaternion.Euler(rot));
		item.transform.parent = obstacles.transform;
		pavementList.Add (item);
		return item;
	}
	
	void CreateSceneryModel3D(GameObject model, Vector3 pos, Vector3 rot){

		// Houses, the pond and the windmill are stood up with x 270.
		if(model==gameModels.scenery_Model_house1 ||
		   model==gameModels.scenery_Model_house2 ||
		   model==gameModels.scenery_Model_house3 ||
		   model==gameModels.scenery_Model_house4 ||
		   model==gameModels.scenery_Model_house5 ||
		   model==gameModels.scenery_Model_house6 ||
		   model==gameModels.scenery_Model_house7 ||
		   model==gameModels.scenery_Model_house8 ||
		   model==gameModels.scenery_Model_house9 ||
		   model==gameModels.scenery_Model_house10 ||
		   model==gameModels.scenery_Model_pond ||
		   model==gameModels.scenery_Model_windmill){
			rot.x = 270;
		}


		if(model==gameModels.scenery_Model_circus){
			rot.y = 90;
		}else if(model==gameModels.scenery_Model_balloon2){
			if(pos.x<0){
				rot.y = 0;
			}else{
				rot.y=180;
			}
			pos.x-=3;
		}else if(model==gameModels.scenery_Model_pond){
			pos.y = 2.14f;
		}

		var scenery = (GameObject)Instantiate(model, pos, Quaternion.Euler(rot));
		scenery.transform.parent = obstacles.transform;
		// Every scenery model is spawned at twice its prefab scale.
		Vector3 sc = scenery.transform.localScale;
		sc.x*=2;
		sc.y*=2;
		sc.z*=2;
		scenery.transform.localScale = sc;
		sceneryList.Add (scenery);
		
	}


	void createPropModel3D(GameObject model, Vector3 pos, Vector3 rot){

		var prop = (GameObject)Instantiate(model, pos, Quaternion.Euler(rot));
		prop.transform.parent = obstacles.transform;
		propsList.Add (prop);
		
	}
	
	
	
	void CreateBonusModel3D(GameObject model, Vector3 pos, Vector3 rot){
		
		var bonus = (GameObject)Instantiate(model, pos, Quaternion.Euler(rot));
		bonus.transform.parent = obstacles.transform;
		bonusList.Add (bonus);
		// Bonuses float in place because gravity is turned off.
		bonus.rigidbody.useGravity = false;
	}
	
	
	/// <summary>
	/// Moves the candidate to pos and rot, because renderer bounds are in world space. The object
	/// is left at whichever position was last tested. The stage factor runs from 4 at stage 0 down
	/// to 2.8 at stage 9, and stages above 9 keep 2.75.
	/// </summary>
	bool isNewObstaclePosOk(GameObject obstacle, Vector3 pos, Vector3 rot){
		float boundsF=2.75f;

		switch(stage){
		case 0:
			boundsF=4f;
			break;
		case 1:
			boundsF=3.75f;
			break;
		case 2:
			boundsF=3.75f;
			break;
		case 3:
			boundsF=3.5f;
			break;
		case 4:
			boundsF=3.25f;
			break;
		case 5:
			boundsF=3f;
			break;
		case 6:
			boundsF=3f;
			break;
		case 7:
			boundsF=3f;
			break;
		case 8:
			boundsF=3f;
			break;
		case 9:
			boundsF=2.8f;
			break;
		}
		
		// Examples: stage 0 gives 5, and stage 12 gives 3.4375. The factor stretches only the z
		// size, after Expand has grown every axis by 7.1.
		boundsF=boundsF*1.25f;
		
		obstacle.transform.localPosition = pos;
		obstacle.transform.localEulerAngles = rot;
		
		
		
		Bounds bounds = obstacle.transform.renderer.bounds;
		bounds.Expand(7.1f);
		Vector3 ps = bounds.size;
		ps.z*=boundsF;
		bounds.size = ps;
		if(isBoundsIntercepting (bounds,obstacleList)){
			return false;
		}
		
		// A second test is made with the x moved to the lane position (LEFT_POS_X for negative x).
		// The gap must hold both where the obstacle is placed and on its lane line.
		Vector3 newPos = pos;
		if(newPos.x<0){
			newPos.x = LEFT_POS_X;
		}else{
			newPos.x = RIGHT_POS_X;
		}
		
		
		obstacle.transform.localPosition = newPos;
		
		
		Bounds bounds2 = obstacle.transform.renderer.bounds;
		bounds2.Expand(7.1f);
		Vector3 ps2 = bounds2.size;
		ps2.z*=boundsF;
		bounds2.size = ps2;
		if(isBoundsIntercepting (bounds2,obstacleList)){
			return false;
		}
		
		return true;
	}
	
	

	/// <summary>
	/// Uses the raw renderer bounds, since the factor is 1. Only sceneryList is checked, and mapRow
	/// is not used.
	/// </summary>
	bool isNewSceneryPosOk(GameObject obstacle, Vector3 pos, Vector3 rot, int mapRow){
		float boundsF=1;

		obstacle.transform.localPosition = pos;
		obstacle.transform.localEulerAngles = rot;
		
		
		
		Bounds bounds = obstacle.transform.renderer.bounds;
		Vector3 ps = bounds.size;
		ps.z*=boundsF;
		bounds.size = ps;
		
		if(isBoundsIntercepting (bounds,sceneryList)){
			return false;
		}
		
		return true;
	}
	
	
	

	/// <summary>
	/// Widens z by 20 percent and checks only pavementList.
	/// </summary>
	bool isNewPavementPosOk(GameObject obstacle, Vector3 pos, Vector3 rot){
		float boundsF=1.2f;
		
		obstacle.transform.localPosition = pos;
		obstacle.transform.localEulerAngles = rot;
		
		
		
		Bounds bounds = obstacle.transform.renderer.bounds;
		Vector3 ps = bounds.size;
		ps.z*=boundsF;
		bounds.size = ps;
		
		if(isBoundsIntercepting (bounds,pavementList)){
			return false;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// Widens x and z by 5 times, so props keep far apart from each other.
	/// </summary>
	bool isNewPropPosOk(GameObject obstacle, Vector3 pos, Vector3 rot){
		float boundsF=5f;
		
		obstacle.transform.localPosition = pos;
		obstacle.transform.localEulerAngles = rot;
		
		
		
		Bounds bounds = obstacle.transform.renderer.bounds;
		Vector3 ps = bounds.size;
		ps.x*=boundsF;
		ps.z*=boundsF;
		bounds.size = ps;
		
		if(isBoundsIntercepting (bounds,propsList)){
			return false;
		}
		
		return true;
	}
	
	
	bool isNewBonusPosOk(GameObject obstacle, Vector3 pos, Vector3 rot){
		float boundsF=2f;
		
		obstacle.transform.localPosition = pos;
		obstacle.transform.localEulerAngles = rot;
		
		
		
		Bounds bounds = obstacle.transform.renderer.bounds;
		Vector3 ps = bounds.size;
		ps.x*=boundsF;
		ps.z*=boundsF;
		bounds.size = ps;
		
		// A new list each call joins obstacles and bonuses, so a bonus must clear both. Its x and
		// z are doubled.
		List<GameObject> newBonusList = new List<GameObject>();
		newBonusList.AddRange(obstacleList);
		newBonusList.AddRange(bonusList);
		
		if(isBoundsIntercepting (bounds,newBonusList)){
			return false;
		}
		
		return true;
	}


	/// <summary>
	/// Pitch rises with speed; for example, playerSpeed 0.44 gives 0.94. It is set before the skid
	/// plays. pos 0 toggles lanes, 1 forces LEFT_POS_X and 2 forces RIGHT_POS_X. Any other value
	/// only plays the sound.
	/// </summary>
	void ChangeLane(int pos = 0) {

		gameSoundScript.transform.audio.pitch = 0.5f+(playerSpeed*1);
		gameSoundScript.playOneShotSound(gameSoundScript.audioSkid);
		if(pos==0){
			if(targetPlayerPos.x==LEFT_POS_X){
				targetPlayerPos.x = RIGHT_POS_X;
			}else{
				targetPlayerPos.x = LEFT_POS_X;
			}
		}
		if(pos==1){
				targetPlayerPos.x = LEFT_POS_X;
		}else if(pos==2){
				targetPlayerPos.x = RIGHT_POS_X;
		}
		
	}



	
	void UpdatePlayerPos()
	{

		// The Lerp fraction is playerSpeed*8*deltaTime, about 0.059 per frame at speed 0.44 and 60
		// fps. So lane changes get quicker as speed rises.
		player_modelObj.model.transform.localPosition = Vector3.Lerp(player_modelObj.model.transform.localPosition, targetPlayerPos, (playerSpeed*8)*Time.deltaTime);
		float x = Mathf.Abs(targetPlayerPos.x-player_modelObj.model.transform.localPosition.x);
		// Within 0.8 units of the lane the car sits level. Otherwise it yaws 15 degrees and rolls
		// by playerSpeed*20 toward the target side.
		if(x>-0.8f && x<0.8f){
			targetPlayerRot = new Vector3 (PLAYER_ROTX,PLAYER_ROTY,0);
		}else if(targetPlayerPos.x>player_modelObj.model.transform.localPosition.x){
			targetPlayerRot = new Vector3 (PLAYER_ROTX,PLAYER_ROTY-15,-(playerSpeed*20));
		}else if(targetPlayerPos.x<player_modelObj.model.transform.localPosition.x){
			targetPlayerRot = new Vector3 (PLAYER_ROTX,PLAYER_ROTY+15,playerSpeed*20);
		}





		// rx is 0 to 299, so the pitch target jitters between -30 and 29.8 degrees around
		// PLAYER_ROTX. The slower playerSpeed*4 rate smooths this into a shake.
		float rx = UnityEngine.Random.Range(0, 300);
		targetPlayerRot.x = PLAYER_ROTX+((rx-150)*0.2f);

		player_modelObj.model.transform.eulerAngles = new Vector3(Mathf.LerpAngle(player_modelObj.model.transform.eulerAngles.x, targetPlayerRot.x, (playerSpeed*4)*Time.deltaTime), Mathf.LerpAngle(player_modelObj.model.transform.eulerAngles.y, targetPlayerRot.y, (playerSpeed*8)*Time.deltaTime), Mathf.LerpAngle(player_modelObj.model.transform.eulerAngles.z, targetPlayerRot.z, (playerSpeed*8)*Time.deltaTime));

		// Headlights follow the player's local position, offset 3.9 up and 6.25 back along z.
		Vector3 pos = player_modelObj.model.transform.localPosition;
		pos.y += 3.9f;
		pos.z -= 6.25f;
		carHeadlights.transform.localPosition = pos;
		
	}


}
