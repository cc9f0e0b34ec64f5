using UnityEngine;

public class NPCAnimation {
	private Animator NPCAnim;
	
	public NPCAnimation (Animator animator) {
		NPCAnim = animator;
	}
	
	// to turn on the anim.
	public void turnOnAnimator () {
		NPCAnim.enabled = true;
	}
	
	// to turn off the anim.
	public void turnOffAnimator () {
		NPCAnim.enabled = false;
	}

	//to check whether a particular animation is on or not.
	public bool currentAnimationEquals (string animationState) {
		// The animation "state" here is an animator bool parameter, not a real animator state.
		return NPCAnim.GetBool(animationState);
	}

	//to check to what extent is the animation state completed.
	public float currentAnimationBlendEquals (string animationState) {
		return NPCAnim.GetFloat(animationState);
	}
	
	//to turn on the idle animation.
	public void idleAnimation () {
		NPCAnim.SetBool("IsIdle", true);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsMove", false);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	//to turn on the roam animation.
	public void locomotionAnimation () {
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", true);
		NPCAnim.SetBool("IsMove", false);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	//to turn on the run animation.
	public void moveAnimation () {
		NPCAnim.SetBool("IsIdle", false);
		// The other animations clear IsMove; the locomotion bool is left unchanged.
		NPCAnim.SetBool("IsMove", true);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	// to set the locomotion speed.
	public void setLocomotionSpeed (float speed) {
		NPCAnim.SetFloat("Speed", speed);
	}
	
	// perform an attack.
	public void attackAnimation () {
		// IsAttack is used as a trigger here but as a bool in the other methods, so the animator
		// parameter type decides which calls work.
		NPCAnim.SetTrigger("IsAttack");
	}

	// to play death anim.
	public void deathAnimation () {
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsMove", false);
		NPCAnim.SetBool("IsAttack", false);
		NPCAnim.SetBool("IsDeath", true);
	}
	
	// check whether a particular animation is available or not.
	private bool isAnimationAvailable(string layerName, string animationName) {
		// If the layer name is missing, GetLayerIndex returns -1.
		return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
	}
}
