using UnityEngine;

/// <summary>
/// Attached to each ragdoll part; evaluates collisions with other objects.
/// </summary>
public class RagdollPartScript : MonoBehaviour {

	public StairDismount mainScript;

	// Use this for initialization
	void Start () {

	}

	void OnCollisionEnter(Collision collision) 
	{
		//no points gain if the object hits itself
		if (transform.root != collision.transform.root)
		{
			// Only impacts faster than 4 units per second count, and only against other objects.
			if(collision.relativeVelocity.magnitude > 4)
			{
				int i = 100*Mathf.RoundToInt(collision.relativeVelocity.magnitude);
			}
		}
	}
}
