/*
 * Spawns a water explosion, plus a sound if enabled, when the player hits this object while the
 * shared Variables.repetition counter, reset in Awake, is still zero.
 */
using UnityEngine;

public class WaterEffectController : MonoBehaviour {
	// Use this for initialization
	bool isSplashed;
	void Awake () {
		isSplashed = false;
		Variables.repetition = 0;
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.CompareTag("Player") && Variables.repetition.Equals(0) && !isSplashed) {
			Instantiate(Resources.Load("Effects/WaterExplosion"), transform.position, Quaternion.identity);
			if(UserPrefs.isSound)
				SoundManager.Instance.playOtherSound(0);
			Variables.repetition++;
		}
	}
}
