using UnityEngine;

/// <summary>
/// Keeps the player's health (0 to 1, full at start) and starts its attack, jump and hit
/// animations. The health bar shown is the one on the Hud-tagged EventHandler.
/// </summary>
public class PlayerController : MonoBehaviour {

	public bool isBusy;
	// The radar hint of the level 0 tutorial, shown by EnableRadarTutorial.
	public GameObject radarTutorialCallout;
	float health = 1f;
	float jumpForce = 5f;
	Animator playerAnimator;

	void Awake () {
		playerAnimator = GetComponent<Animator>();
	}

	/// <summary>
	/// Takes damage off the health; at 0 the level fails through the main camera's GameOverManager.
	/// </summary>
	public void setHealth(float damage) {
		health = Mathf.Clamp01(health - damage);
		showHealth();
		if (health <= 0f) {
			Camera.main.GetComponent<GameOverManager>().LevelFail();
		}
	}

	public void regenerateHealth(float amount) {
		health = Mathf.Clamp01(health + amount);
		showHealth();
	}

	// The damage comes in hundredths of health; the trigger id is not needed here.
	public void GetHit(int damage, int hitTrigger) {
		setHealth(damage / 100f);
		playHitAnimation();
	}

	void showHealth() {
		GameObject hud = GameObject.FindWithTag(Tags.hud);
		if (hud) {
			hud.GetComponent<EventHandler>().playerHealthBar.fillAmount = health;
		}
	}

	public void playHitAnimation() {
		playerAnimator.SetBool("getHit", true);
	}

	public void MeleeAttack() {
		playerAnimator.SetBool("isAttack", true);
		NPCDetectorCougarEdition detector = GetComponentInChildren<NPCDetectorCougarEdition>();
		detector.KillIt = true;
		detector.AttackTarget(Constants.AttackType.KILL);
	}

	public void Jump() {
		// The Idle state resets this trigger.
		playerAnimator.SetTrigger("isJumpAndLand");
		Rigidbody body = GetComponent<Rigidbody>();
		if (body) {
			body.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
		}
	}

	// Busy ends 1.1 s later, after the grab's 0.75 s throw and a thrown car's colliders 0.3 s on.
	public void CallSetFreeInvoke() {
		Invoke("SetFree", 1.1f);
	}

	void SetFree() {
		isBusy = false;
	}

	public void EnableRadarTutorial() {
		if (radarTutorialCallout) {
			radarTutorialCallout.SetActive(true);
		}
	}
}
