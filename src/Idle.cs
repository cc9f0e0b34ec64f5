using UnityEngine;

public class Idle : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        animator.SetBool("isRoar", false);
        animator.SetBool("getHit", false);
        animator.SetBool("isWalkBack", false);
        animator.SetBool("isRun", false);
        animator.SetBool("isDie", false);
        animator.SetBool("isAttack", false);
        animator.ResetTrigger("isJumpAndLand");
        animator.ResetTrigger("onGround");
    }

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		float animNo = Random.Range (-1, 2);
		animator.SetBool("isIdle",false);
	}
}
