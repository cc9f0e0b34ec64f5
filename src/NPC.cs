using UnityEngine;

public class NPC : MonoBehaviour {
	protected GameObject NPCObject;
	protected Transform NPCTransform;
	protected Rigidbody NPCRigidbody;
	protected NPCAnimation NPCAnim;

	protected GameObject playerObject;
	protected Transform playerTransform;
	protected bool isActive;

	// to do stuff. this function will be defined in the sub classes.
	public virtual void navigate() {
		
	}

	//initialize the default components of all the npc's.
	public void initializeComponents() {
		NPCObject = this.gameObject;
		NPCTransform = this.transform;
		NPCRigidbody = GetComponent<Rigidbody>();
		// This wraps whatever Animator is found here, and the NPC starts inactive.
		NPCAnim = new NPCAnimation(GetComponent<Animator>());
		isActive = false;
	}

	// to get the reference to the player object.
	public void getPlayer() {
		playerObject = GameObject.FindWithTag("Player");
		// This throws if no object is tagged "Player".
		playerTransform = playerObject.transform;
	}

	// to get the animator reference from the animator component.
	public NPCAnimation getNPCAnimation() {
		return NPCAnim;
	}

	// to turn on or off the npc.
	public void setActiveStatus(bool toggle) {
		isActive = toggle;
	}
}
