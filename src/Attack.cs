using UnityEngine;
using UnityEngine.UI;

public class Attack : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	}
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		//turn booleans false
		animator.SetBool ("isRoar", false);
		// Clears the global attack flag when the attack state ends; it gives movement back only if
		// the HUD still exists.
		Variables.isAttack = false;
		if(GameObject.FindGameObjectWithTag("Hud"))
			GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler> ().ResetMoveControl ();
	}
}
