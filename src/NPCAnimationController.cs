/*
 * Drives an NPC's Animator through boolean parameters and switches its RAIN AIRig on or off. Each
 * play method sets one state flag and clears the others, leaving a single active request. The grab
 * and death paths also make the Rigidbody kinematic and disable every child collider, and death
 * additionally halts and disables the NavMeshAgent. The Animator is cached in Start, so the play
 * methods depend on Start having run.
 */
using RAIN.Core;
using UnityEngine;

public class NPCAnimationController : MonoBehaviour
{
	private Animator NPCanim;

	void Start ()
	{
		this.NPCanim = this.GetComponent<Animator>();
	}

	void Update ()
	{
	}

	// enables AI of the NPC
	public void enableAI() {
		// The AIRig may sit on a child object; NPCs without one are left untouched.
		if (this.GetComponentInChildren<AIRig>()) {
			this.GetComponentInChildren<AIRig>().enabled = true;
		}
	}

	// disables AI of the NPC
	public void disableAI() {
		if (this.GetComponentInChildren<AIRig>()) {
			this.GetComponentInChildren<AIRig>().enabled = false;
		}
	}

	// plays hit animation
	public void playHitAnimation() {
		this.NPCanim.SetBool("IsHit", true);
		this.NPCanim.SetBool("IsShoot", false);
		this.NPCanim.SetBool("IsRun", false);
		this.NPCanim.SetBool("IsIdle", false);
		this.NPCanim.SetBool("ShoutNow", false);
		this.NPCanim.SetBool("IsSit", false);
		this.NPCanim.SetBool("IsSitIdle", false);
	}
	
	/// <summary>
	/// Requests the same animator state as playHitAnimation, but first switches off physics and
	/// collisions so the grabbed NPC cannot be pushed or hit again.
	/// </summary>
	public void PlayGrabAnimation() {
		// Making Sure Rigidbody is Kinematic
		if (this.GetComponent<Rigidbody>())
		{
			this.GetComponent<Rigidbody>().isKinematic = true;
		}
		
		// Disabling Colliders 
		Collider[] colliders = this.GetComponentsInChildren<Collider>();
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders [i].enabled = false;
		}
		
		this.NPCanim.SetBool("IsHit", true);
		this.NPCanim.SetBool("IsShoot", false);
		this.NPCanim.SetBool("IsRun", false);
		this.NPCanim.SetBool("IsIdle", false);
		this.NPCanim.SetBool("ShoutNow", false);
		this.NPCanim.SetBool("IsSit", false);
		this.NPCanim.SetBool("IsSitIdle", false);
	}

	// plays death animation
	public void playDeathAnimation() {
		// Making Sure Rigidbody is Kinematic
		if (this.GetComponent<Rigidbody>())
		{
			this.GetComponent<Rigidbody>().isKinematic = true;
		}
		
		// Disabling Colliders 
		Collider[] colliders = this.GetComponentsInChildren<Collider>();
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders [i].enabled = false;
		}

		if (this.GetComponent<NavMeshAgent>()) {
			// Stopping the agent before disabling it halts its path, so it no longer steers the
			// body while the death animation plays.
			this.GetComponent<NavMeshAgent>().Stop();
			this.GetComponent<NavMeshAgent>().enabled = false;
		}

		this.NPCanim.SetBool("IsDeath", true);
		this.NPCanim.SetBool("IsHit", false);
		this.NPCanim.SetBool("IsShoot", false);
		this.NPCanim.SetBool("IsRun", false);
		// Clears "Run" as well as "IsRun"; the hit and grab paths clear only "IsRun".
		this.NPCanim.SetBool("Run", false);
		this.NPCanim.SetBool("IsIdle", false);
		this.NPCanim.SetBool("ShoutNow", false);
		this.NPCanim.SetBool("IsSit", false);
		this.NPCanim.SetBool("IsSitIdle", false);
	}
}
