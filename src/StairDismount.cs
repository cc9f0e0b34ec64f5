using UnityEngine;

/// <summary>
/// Attaches a part script to every rigidbody of the character and switches it to ragdoll on request.
/// </summary>
public class StairDismount : MonoBehaviour {

	private float impactEndTime;
	private Rigidbody impactTarget;
	private Vector3 impact;	

	// Use this for initialization
	void Start () 
	{
		// Each rigidbody gets its own part script linked back here, so collisions are seen per
		// limb.
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody rb in bodies)
		{
			//add the part script to the Gameobject
			RagdollPartScript rp = rb.gameObject.AddComponent<RagdollPartScript>();

			//link back to the main script
			rp.mainScript = this;
		}
	}


    //A button that causes a ragdoll

    public void ragdollbutton()
    {
        // Requires a RagdollSetter on this same object.
        RagdollSetter ragdollSetter = GetComponent<RagdollSetter>();

        ragdollSetter.ragdolled = true;
    }
}
