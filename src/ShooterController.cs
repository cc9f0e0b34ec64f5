using UnityEngine;

/// <summary>
/// The rifle soldier: dies and drops its gun as BazookaManController does with its launcher.
/// </summary>
public class ShooterController : MonoBehaviour {

	[SerializeField]
	private GameObject gun;
	Animator shooterAnimator;

	void Awake () {
		shooterAnimator = GetComponent<Animator>();
	}

	public void ShooterDead() {
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.playNPCSound(0);
		}
		this.enabled = false;
		shooterAnimator.SetBool("Death", true);
		// Death stays set for 0.1 seconds, then ResetDeathState clears it.
		Invoke("ResetDeathState", 0.10f);
		// Needs an object tagged Hud with an EventHandler.
		GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().setPreyCount();
	}

	void ResetDeathState() {
		shooterAnimator.SetBool("Death", false);
	}

	public void ReleaseGun() {
		// The dropped gun gets its collider back but ignores the player's and shooter's
		// BoxColliders, then falls freely once unparented.
		BoxCollider gunCollider = gun.GetComponent<BoxCollider>();
		gunCollider.enabled = true;
		Physics.IgnoreCollision(gunCollider, GameObject.FindWithTag("Player").GetComponent<BoxCollider>());
		Physics.IgnoreCollision(gunCollider, GetComponent<BoxCollider>());
		gun.transform.parent = null;
		gun.GetComponent<Rigidbody>().isKinematic = false;
	}
}
