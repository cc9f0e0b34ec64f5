/*
 * Moves a quest NPC in alternating walk and idle phases. setParameters starts a repeating toggle
 * of isMove, and navigate either walks forward with the locomotion animation or settles into idle.
 */
using System;
using UnityEngine;

public class NPCQuest : NPC
{
	private Vector3 rotationAngle;

	private float casualMoveSpeed;

	protected bool isMove;


	public void setParameters(float moveSpeed, float walkInterval) {
		this.casualMoveSpeed = moveSpeed;
		this.rotationAngle.Set(0, 0.5f, 0);
		// The first toggle fires walkInterval seconds after this call and then repeats every
		// walkInterval seconds. Each further call adds another repeating toggle.
		InvokeRepeating("changeMoveStatus", walkInterval, walkInterval);
		this.isMove = true;
	}
	
	// casual navigation
	public override void navigate() {
		if (this.isMove) {
			if(!this.NPCAnim.currentAnimationEquals("IsLocomotion")) {
				this.NPCAnim.locomotionAnimation();
			}

			this.NPCTransform.Translate(0f, 0f, this.casualMoveSpeed*Time.deltaTime);
		}
		else if (!this.NPCAnim.currentAnimationEquals("IsIdle")) {
			this.NPCAnim.idleAnimation();
		}
	}

	// Provide random questions
	public virtual void giveChallenge(int areaID) {
	}
	
	// NPC's action on correct challenge
	public virtual void acceptChallenge(String obj) {
	}
	
	// Invoked in setParameters
	public void changeMoveStatus() {
		this.isMove = !this.isMove;
		if (this.isMove.Equals(true)) {
			// iTween's RotateBy multiplies the amount by 360, so 0.5 on Y turns the NPC half a
			// circle over one second each time walking resumes.
			iTween.RotateBy(this.NPCObject, this.rotationAngle, 1f);
		}
	}
}
