/*
 * Spawns a fire explosion when the player first collides with this object, plays sounds if
 * enabled, and passes the player a health value chosen by player ID.
 */
using UnityEngine;

public class ExplosionEffectController : MonoBehaviour {
	GameObject player;

	// Use this for initialization
	void Start () {
		Variables.repetitionFire = 0;
		player = GameObject.FindWithTag("Player");
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.CompareTag("Player") && Variables.repetitionFire.Equals(0)) {
			Instantiate(Resources.Load("Effects/FireExplosion"), transform.position, Quaternion.identity);
			if(UserPrefs.isSound) {
				SoundManager.Instance.playBreakableSound(0);
				SoundManager.Instance.playOtherSound(5);
			}
			// The counter lives in Variables and is shared, so after one hit every such object
			// stays inert until a Start resets it.
			Variables.repetitionFire++;
			if(UserPrefs.playerID.Equals(0)) {
				player.GetComponent<PlayerController>().setHealth(0.1f);
			} else if(UserPrefs.playerID.Equals(1)) {
				player.GetComponent<PlayerController>().setHealth(0.05f);
			} else if(UserPrefs.playerID.Equals(2)) {
				player.GetComponent<PlayerController>().setHealth(0.01f);
			}
		}
	}
}
