/*
 * Each player collision plays a sound when sound is enabled and spawns a Sparks effect at this
 * object's position.
 */
using UnityEngine;

public class FenceController : MonoBehaviour {
	bool isDropped;

	// Use this for initialization
	void Awake () {
		isDropped = false;
	}
	
	// To generate sparking effect.
	void OnCollisionEnter(Collision obj) {
		if(obj.gameObject.CompareTag("Player")) {
			isDropped = true;
			if(UserPrefs.isSound)
				SoundManager.Instance.playOtherSound(3);
			Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
		}
	}
}
