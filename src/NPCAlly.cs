using UnityEngine;

public class NPCAlly : NPC {
	private float casualMoveSpeed;
	private float followMoveSpeed;
	private float escapeMoveSpeed;
	protected float turnSpeed;
	protected Vector3 turnAngle;
	private bool isAnimatorPresent;
	
	// to set the ally's parameters.
	public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed) {
		casualMoveSpeed = casualSpeed;
		followMoveSpeed = followSpeed;
		escapeMoveSpeed = escapeSpeed;
		this.turnSpeed = turnSpeed;
		// Turning uses the y axis. Each call rotates by turnSpeed degrees, since the normalized
		// angle is (0,1,0).
		turnAngle.Set(0, 30, 0);
	}
	
	// to do the turns and all.
	public override void navigate () {
		// to play some animation.
		if(isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}
		
		// casualMoveSpeed units per second along forward. Call this from FixedUpdate so
		// MovePosition steps line up.
		NPCRigidbody.MovePosition(NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
		// The rotation step does not scale with time, so the turn rate depends on how often this
		// is called.
		NPCRigidbody.MoveRotation(NPCRigidbody.rotation * Quaternion.Euler(turnAngle.normalized * turnSpeed));
	}
	
	// called when the ally notices the player.
	public void goAway () {
		if(isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}
		// This starts from the transform position, while navigate uses the rigidbody position.
		NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
	}
	
	// called when the ally is being chased by the player.
	public void followPlayer () {
		if(isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}
		// The player transform must already be set by getPlayer.
		UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
		NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
	}
	
	// to enable the animator.
	public void useAnimator(bool toggle)
	{
			isAnimatorPresent = toggle;
	}
}
