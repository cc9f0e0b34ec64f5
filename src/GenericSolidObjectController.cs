/*
 * Whenever the player collides with this object, spawns Sparks at its position and plays a sound
 * if sound is on.
 */
using UnityEngine;

public class GenericSolidObjectController : MonoBehaviour {
	bool isHit;

	// Use this for initialization
	void Awake () {
		isHit = false;
	}

	// To generate sparking effect.
	void OnCollisionEnter(Collision obj) {
		if(obj.gameObject.CompareTag("Player")) {
			isHit = true;
			if(UserPrefs.isSound)
				SoundManager.Instance.playOtherSound(4);
			Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
		}
	}
}
