/*
 * Sets playerHit when a collider whose parent is named "Player" hits this object; nothing here
 * clears it.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	public bool playerHit;

	void OnCollisionEnter (Collision collision) {
		Transform parent = collision.gameObject.transform.parent;
		if (parent != null && parent.name == "Player") {
			playerHit = true;
		}
	}
}
