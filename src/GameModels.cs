/*
 * Holds Inspector-assigned prefab references for track tiles, vehicles, obstacles, scenery, props,
 * people and zombies. In Start it gathers most of them into per-category arrays that other code
 * can index. Start then adjusts physics on the referenced objects. Vehicles, people and zombies
 * get a Rigidbody and BoxCollider when missing, and vehicles also get a CollisionScriptVehicles.
 * Scenery and every prop except the bonus lose theirs. The arrays and the two vehicle tables exist
 * only after Start has run, and any values set for them in the Inspector are replaced.
 */
using UnityEngine;

public class GameModels : MonoBehaviour {

	public GameObject road_straight;
	public GameObject road_straightText;
	public GameObject water_straightText;
	public GameObject road_t;
	public GameObject road_square;
	public GameObject road_roadhole;
	public GameObject road_junction;
	public GameObject grass_square;
	public GameObject grass2mud_square;
	public GameObject mud_square;
	public GameObject sand_square;
	public GameObject water_square;
	public GameObject gravel_square;
	public GameObject night_square;

	public GameObject vehicle_Model_cat_car_red;
	public GameObject vehicle_Model_jack_car;
	public GameObject vehicle_Model_panda;
	public GameObject vehicle_Model_princess;
	public GameObject vehicle_Model_princessPink;
	public GameObject vehicle_Model_sweet1;
	public GameObject vehicle_Model_sweet2;
	public GameObject vehicle_Model_sweet2a;
	public GameObject vehicle_Model_sweet3;
	public GameObject vehicle_Model_sweet3a;
	public GameObject vehicle_Model_sweet4;
	public GameObject vehicle_Model_sweet4a;
	public GameObject vehicle_Model_sweet5;
	public GameObject vehicle_Model_sweet5a;
	public GameObject vehicle_Model_sweet6;
	public GameObject vehicle_Model_sweet6a;
	public GameObject vehicle_Model_sweet7;
	public GameObject vehicle_Model_sweet7a;
	public GameObject vehicle_Model_horse;

	public GameObject obstacle_Model_barrel;
	public GameObject obstacle_Model_eggpole;
	public GameObject obstacle_Model_rocks;

	/// <summary>
	/// Per-index ratings from 0 to 3, filled in Start. The two tables hold the same values except
	/// at index 9, where strength is 2 and tyre is 1.
	/// </summary>
	public int [] vechicleStrength;
	public int [] vechicleTyre;

	public GameObject scenery_Model_balloon1;
	public GameObject scenery_Model_balloon2;
	public GameObject scenery_Model_circus;
	public GameObject scenery_Model_easteregg;
	public GameObject scenery_Model_carrot_field;
	public GameObject scenery_Model_daffodil_field;
	public GameObject scenery_Model_empty_field;
	public GameObject scenery_Model_melon1_field;
	public GameObject scenery_Model_melon2_field;
	public GameObject scenery_Model_pumpkin_field;
	public GameObject scenery_Model_windmill;
	public GameObject scenery_Model_egghouse1;
	public GameObject scenery_Model_egghouse2;
	public GameObject scenery_Model_egghouse3;
	public GameObject scenery_Model_egghouse4;
	public GameObject scenery_Model_egghouse5;
	public GameObject scenery_Model_egghouse6;
	public GameObject scenery_Model_house1;
	public GameObject scenery_Model_house2;
	public GameObject scenery_Model_house3;
	public GameObject scenery_Model_house4;
	public GameObject scenery_Model_house5;
	public GameObject scenery_Model_house6;
	public GameObject scenery_Model_house7;
	public GameObject scenery_Model_house8;
	public GameObject scenery_Model_house9;
	public GameObject scenery_Model_house10;
	public GameObject scenery_Model_market1;
	public GameObject scenery_Model_market2;
	public GameObject scenery_Model_market3;
	public GameObject scenery_Model_church;
	public GameObject scenery_Model_pond;
	public GameObject scenery_Model_tree1;
	public GameObject scenery_Model_tree2;
	public GameObject scenery_Model_tree3;
	public GameObject scenery_Model_tree4;

	public GameObject prop_Model_bonus;
	public GameObject prop_Model_lamp;
	public GameObject prop_Model_bonusWater;
	public GameObject prop_Model_roadHole;

	public GameObject people_Model_business_black;
	public GameObject people_Model_business_brown;
	public GameObject people_Model_business_white;
	public GameObject people_Model_doctor_black;
	public GameObject people_Model_doctor_brown;
	public GameObject people_Model_doctor_white;
	public GameObject people_Model_fire_black;
	public GameObject people_Model_fire_brown;
	public GameObject people_Model_fire_white;
	public GameObject people_Model_hobo_black;
	public GameObject people_Model_hobo_brown;
	public GameObject people_Model_hobo_white;
	public GameObject people_Model_wife_black;
	public GameObject people_Model_wife_brown;
	public GameObject people_Model_wife_white;
	public GameObject people_Model_police_black;
	public GameObject people_Model_police_brown;
	public GameObject people_Model_police_white;
	public GameObject people_Model_punk_black;
	public GameObject people_Model_punk_brown;
	public GameObject people_Model_punk_white;
	public GameObject people_Model_road_black;
	public GameObject people_Model_road_brown;
	public GameObject people_Model_road_white;
	public GameObject people_Model_robber_black;
	public GameObject people_Model_robber_brown;
	public GameObject people_Model_robber_white;
	public GameObject people_Model_street_black;
	public GameObject people_Model_street_brown;
	public GameObject people_Model_street_white;
	public GameObject people_Model_trucker_black;
	public GameObject people_Model_trucker_brown;
	public GameObject people_Model_trucker_white;
	public GameObject people_Model_waitress_black;
	public GameObject people_Model_waitress_brown;
	public GameObject people_Model_waitress_white;
	public GameObject zombie_Model_1_blue;
	public GameObject zombie_Model_1_green;
	public GameObject zombie_Model_1_grey;
	public GameObject zombie_Model_2_blue;
	public GameObject zombie_Model_2_green;
	public GameObject zombie_Model_2_grey;
	public GameObject zombie_Model_3_blue;
	public GameObject zombie_Model_3_green;
	public GameObject zombie_Model_3_grey;
	public GameObject zombie_Model_business_blue;
	public GameObject zombie_Model_business_green;
	public GameObject zombie_Model_business_grey;
	public GameObject zombie_Model_police_blue;
	public GameObject zombie_Model_police_green;
	public GameObject zombie_Model_police_grey;
	public GameObject zombie_Model_punk_blue;
	public GameObject zombie_Model_punk_green;
	public GameObject zombie_Model_punk_grey;
	public GameObject zombie_Model_riot_blue;
	public GameObject zombie_Model_riot_green;
	public GameObject zombie_Model_riot_grey;
	public GameObject zombie_Model_sherif_blue;
	public GameObject zombie_Model_sherif_green;
	public GameObject zombie_Model_sherif_grey;

	public GameObject dust;

	/// <summary>
	/// Category arrays built in Start. Positions follow the initializer order rather than the field
	/// declaration order, so reordering an initializer changes what every index refers to.
	/// </summary>
	public GameObject[] vehiclesArray;
	public GameObject[] obstacleArray;
	public GameObject[] scenery3DArray;
	public GameObject[] props3DArray;
	public GameObject[] people3DArray;
	public GameObject[] zombie3DArray;

	/// <summary>
	/// Runs once before the first frame, and the arrays must be built before the loops below walk
	/// them. An unassigned reference in an array makes its GetComponent call throw, which ends
	/// Start before the remaining groups are processed.
	/// </summary>
	void Start () {
	
		// Nineteen vehicles, kept in this fixed order.
		vehiclesArray = new GameObject[]{vehicle_Model_cat_car_red,vehicle_Model_jack_car,
			vehicle_Model_panda,vehicle_Model_princess, vehicle_Model_princessPink, vehicle_Model_sweet1,vehicle_Model_sweet2,
			vehicle_Model_sweet2a,vehicle_Model_sweet3, vehicle_Model_sweet3a, vehicle_Model_sweet4, vehicle_Model_sweet4a,
			vehicle_Model_sweet5, vehicle_Model_sweet5a, vehicle_Model_sweet6, vehicle_Model_sweet6a, vehicle_Model_sweet7,
			vehicle_Model_sweet7a, vehicle_Model_horse};
		vechicleStrength= new int[]{0,1,1,1,1,1,1,1,1,2,2,2,2,3,3,3,3,3,3,1,2,3};
		vechicleTyre= new int[]{0,1,1,1,1,1,1,1,1,1,2,2,2,3,3,3,3,3,3,1,2,3};
		obstacleArray = new GameObject[]{obstacle_Model_barrel,obstacle_Model_eggpole};
		// Thirty-six scenery objects, grouped by kind (balloons, buildings, fields, pond, trees,
		// windmill) rather than in declaration order.
		scenery3DArray = new GameObject[] {scenery_Model_balloon1,scenery_Model_balloon2,scenery_Model_church,scenery_Model_circus,scenery_Model_easteregg,scenery_Model_egghouse1,
			scenery_Model_egghouse2,scenery_Model_egghouse3,scenery_Model_egghouse4,scenery_Model_egghouse5, scenery_Model_egghouse6,
			scenery_Model_house1,scenery_Model_house2,scenery_Model_house3,scenery_Model_house4,scenery_Model_house5, scenery_Model_house6,
			scenery_Model_house7, scenery_Model_house8, scenery_Model_house9,scenery_Model_house10, scenery_Model_market1, scenery_Model_market2, scenery_Model_market3,
			scenery_Model_carrot_field, scenery_Model_daffodil_field, scenery_Model_empty_field,scenery_Model_melon1_field, scenery_Model_melon2_field, scenery_Model_pumpkin_field,
			scenery_Model_pond, scenery_Model_tree1, scenery_Model_tree2,scenery_Model_tree3, scenery_Model_tree4, scenery_Model_windmill};
		props3DArray = new GameObject[]{prop_Model_bonus,prop_Model_lamp};
		// Thirty-six entries: twelve roles with three variants each, always in black, brown, white
		// order. So index / 3 picks the role and index % 3 the variant; for example, index 7 is
		// role 2 (fire), variant 1 (brown).
		people3DArray = new GameObject[]{ people_Model_business_black,
			people_Model_business_brown, people_Model_business_white,
			people_Model_doctor_black, people_Model_doctor_brown, people_Model_doctor_white,
			people_Model_fire_black, people_Model_fire_brown, people_Model_fire_white,
			people_Model_hobo_black, people_Model_hobo_brown, people_Model_hobo_white,
			people_Model_wife_black, people_Model_wife_brown,
			people_Model_wife_white, people_Model_police_black, people_Model_police_brown,
			people_Model_police_white, people_Model_punk_black, people_Model_punk_brown,
			people_Model_punk_white, people_Model_road_black, people_Model_road_brown,
			people_Model_road_white, people_Model_robber_black, people_Model_robber_brown,
			people_Model_robber_white, people_Model_street_black, people_Model_street_brown,
			people_Model_street_white, people_Model_trucker_black, people_Model_trucker_brown,
			people_Model_trucker_white, people_Model_waitress_black, people_Model_waitress_brown,
			people_Model_waitress_white};
		// Twenty-four entries, three per kind in blue, green, grey order. Here the punk group
		// comes before police, unlike the field declarations.
		zombie3DArray = new GameObject[]{zombie_Model_1_blue,
			zombie_Model_1_green, zombie_Model_1_grey,
			zombie_Model_2_blue, zombie_Model_2_green,
			zombie_Model_2_grey, zombie_Model_3_blue, zombie_Model_3_green,
			zombie_Model_3_grey,
			zombie_Model_business_blue, zombie_Model_business_green,zombie_Model_business_grey,
			zombie_Model_punk_blue, zombie_Model_punk_green,zombie_Model_punk_grey,
			zombie_Model_police_blue, zombie_Model_police_green,zombie_Model_police_grey,
			zombie_Model_riot_blue, zombie_Model_riot_green,zombie_Model_riot_grey,
			zombie_Model_sherif_blue, zombie_Model_sherif_green,zombie_Model_sherif_grey};

		// Each component is added only when the vehicle lacks it, so objects that are already set
		// up are left as they are and gain no duplicates.
		for (var i = 0; i < vehiclesArray.Length; i ++) {
			GameObject go = vehiclesArray[i];
			if (!go.GetComponent<Rigidbody>()) {
				go.AddComponent<Rigidbody>();
			}
			if (!go.GetComponent<BoxCollider>()) {
				go.AddComponent<BoxCollider>();
			}
			if (!go.GetComponent<CollisionScriptVehicles>()) {
				go.AddComponent<CollisionScriptVehicles>();
			}
		}

		// Starts at 1 because index 0 is prop_Model_bonus, which keeps its physics and is handled
		// after the loop. With two props, this loop only strips the lamp.
		for (var i = 1; i < props3DArray.Length; i ++) {
			GameObject go = props3DArray[i];
			if (go.GetComponent<BoxCollider>()) {
				// The true argument lets DestroyImmediate remove the component even when the
				// object is a project asset rather than a scene instance, in which case the change
				// persists on the asset itself.
				Object.DestroyImmediate(go.collider, true);
			}
			if (go.GetComponent<Rigidbody>()) {
				Object.DestroyImmediate(go.rigidbody, true);
			}
		}
		// Runs after the strip loop, so the bonus ends up as the only entry of props3DArray with a
		// Rigidbody and BoxCollider.
		if (!prop_Model_bonus.GetComponent<Rigidbody>()) {
			prop_Model_bonus.AddComponent<Rigidbody>();
		}
		if (!prop_Model_bonus.GetComponent<BoxCollider>()) {
			prop_Model_bonus.AddComponent<BoxCollider>();
		}

		// Scenery loses its BoxCollider and Rigidbody when present. The GetComponent checks keep
		// DestroyImmediate from being called for objects that have neither.
		for (var i = 0; i < scenery3DArray.Length; i ++) {
			GameObject go = scenery3DArray[i];
			if (go.GetComponent<BoxCollider>()) {
				Object.DestroyImmediate(go.collider, true);
			}
			if (go.GetComponent<Rigidbody>()) {
				Object.DestroyImmediate(go.rigidbody, true);
			}
		}
	
		// People and zombies get the same Rigidbody and BoxCollider pair as vehicles, but not the
		// CollisionScriptVehicles component.
		for (var i = 0; i < people3DArray.Length; i ++) {
			GameObject go = people3DArray[i];
			if (!go.GetComponent<Rigidbody>()) {
				go.AddComponent<Rigidbody>();
			}
			if (!go.GetComponent<BoxCollider>()) {
				go.AddComponent<BoxCollider>();
			}
		}

		for (var i = 0; i < zombie3DArray.Length; i ++) {
			GameObject go = zombie3DArray[i];
			if (!go.GetComponent<Rigidbody>()) {
				go.AddComponent<Rigidbody>();
			}
			if (!go.GetComponent<BoxCollider>()) {
				go.AddComponent<BoxCollider>();
			}
		}
	}

}
