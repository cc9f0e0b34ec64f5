/*
 * Base for hostile NPCs. Subclasses call setParameters, setComponents and setAttackAttributes to
 * fill in speeds, the HUD event handler, health and attack values. They then call navigate,
 * chasePlayer or verticalNavigation each frame to move, and deliverAttack to damage the player.
 * Both navigate and chasePlayer read npcHealth, so setComponents has to run before them.
 */
using System;
using UnityEngine;

public class NPCEnemy : NPC
{
	
	// For HP and such
	protected EventHandler eventHandler;
	protected NPCHealth npcHealth;

	// For movement

	private float casualMoveSpeed;
	
	private float chaseMoveSpeed;
	
	private float turnSpeed;
	
	private float verticalSinFactor;
	
	private Vector3 turnAngle;

	// For attack

	private int attackDamage;

	protected float attackDuration;

	protected float attackTimeStamp;

	// Called when hit by player, vary across different NPC type
	public virtual void getHit (int damage) {
	}

	// Called at subclasses, sets move speed
	public void setParameters(float casualSpeed, float chaseSpeed) {
		this.casualMoveSpeed = casualSpeed;
		this.chaseMoveSpeed = chaseSpeed;
		this.turnSpeed = 1f;
		// Only the direction of turnAngle is used: normalized, (0, 10, 0) becomes (0, 1, 0), a yaw
		// of one degree per second in navigate.
		this.turnAngle.Set(0, 10, 0);
	}

	// Called at subclasses, sets event handler and npc health
	public void setComponents(int health) {
		this.eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
		this.npcHealth = new NPCHealth(health);
	}

	// Sets attack damage and duration
	public void setAttackAttributes(int attackDamage, float attackInterval) {
		this.attackDamage = attackDamage;
		this.attackDuration = attackInterval;
		// Records the setup time as the starting point against which attackDuration can be
		// measured.
		this.attackTimeStamp = Time.time;
	}
	
	// patrol to player
	public void chasePlayer() {
		if( !this.npcHealth.getDeathStatus() ) {
			if(!this.NPCAnim.currentAnimationEquals("IsLocomotion")) {
				this.NPCAnim.locomotionAnimation();
			}
			
			UtilityFunctions.lookAtTarget(this.NPCTransform, this.playerTransform, this.turnSpeed);
			// Turns toward the player first, then steps chaseMoveSpeed units per second along the
			// new facing.
			this.NPCRigidbody.MovePosition(this.NPCTransform.position + this.NPCTransform.forward
			                               * Time.deltaTime * this.chaseMoveSpeed);
		}
	}
	
	// casual navigation
	public override void navigate() {
		if( !this.npcHealth.getDeathStatus() ) {
			if(!this.NPCAnim.currentAnimationEquals("IsLocomotion")) {
				this.NPCAnim.locomotionAnimation();
			}
			
			this.NPCRigidbody.MovePosition(this.NPCTransform.position + this.NPCTransform.forward
			                               * Time.deltaTime * this.casualMoveSpeed);
			
			this.NPCRigidbody.MoveRotation(this.NPCTransform.rotation * Quaternion.Euler((turnAngle.normalized)*Time.deltaTime));
		}
	}
	
	public void verticalNavigation() {
		// Here casualMoveSpeed acts as the sine frequency and chaseMoveSpeed as the per-frame
		// amplitude. With a chase speed of 2 and a casual speed of 1, when Time.time is about 1.57
		// the step is about 2 units up.
		this.NPCTransform.Translate(0f, this.chaseMoveSpeed*
		                       Mathf.Sin(Time.time*this.casualMoveSpeed), 0f);
	}

	public void deliverAttack(int playerHitTrigger) {
		this.playerObject.GetComponent<PlayerController>().GetHit(this.attackDamage, playerHitTrigger);
		this.NPCAnim.attackAnimation();
	}

}
