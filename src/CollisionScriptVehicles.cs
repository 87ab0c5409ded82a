/*
 * Reacts when a vehicle under the Player object hits an object listed in gameLogic.obstacleList.
 * In BONUS3, a KILLERZOMBIE tag flags the zombie killing the player and any other obstacle flags
 * the player killing a zombie. In BONUS2, the obstacle is retagged PLAYERHIT. Each case spawns an
 * active copy of a particle at the obstacle.
 */
using UnityEngine;

public class CollisionScriptVehicles : MonoBehaviour {

	private GameLogic gameLogic;

	void Start () {
		gameLogic = FindObjectOfType<GameLogic>();
	}

	void OnCollisionEnter (Collision collision) {
		if (transform.parent == null || transform.parent.name != "Player") {
			return;
		}
		GameObject hit = collision.gameObject;
		if (!gameLogic.obstacleList.Contains(hit)) {
			return;
		}
		if (gameLogic.gameType == GAMETYPE.BONUS3) {
			if (hit.tag == "KILLERZOMBIE") {
				gameLogic.zombieKilledPlayer = true;
				spawnParticle(gameLogic.particleVirus, hit);
			} else {
				gameLogic.playerKilledZombie = true;
				spawnParticle(gameLogic.particleZombie, hit);
			}
		} else if (gameLogic.gameType == GAMETYPE.BONUS2) {
			hit.tag = "PLAYERHIT";
			spawnParticle(gameLogic.particleCartoonHit, hit);
		}
	}

	void spawnParticle (GameObject particle, GameObject hit) {
		GameObject go = (GameObject) Instantiate(particle, hit.transform.position, Quaternion.identity);
		go.SetActive(true);
	}
}
