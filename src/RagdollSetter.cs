using UnityEngine;

/// <summary>
/// Enables and disables Kinematic mode on the rigidbodies of this gameObject
/// </summary>
public class RagdollSetter : MonoBehaviour {

	public RagdollSetter()
	{

	}

	/// <summary>
	/// StairDismount's ragdoll button sets this; true turns the body into a ragdoll through Kill.
	/// </summary>
	public bool ragdolled
	{
		set { if (value) Kill(); }
	}

	/// <summary>
	/// Applies one kinematic state to every active rigidbody on this object and its children.
	/// </summary>
	void SetKinematic(bool newValue)
	{
		//get an array of Rigidbody objects
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		
		//set their isKinematic property
		foreach (Rigidbody rb in bodies)
		{
			rb.isKinematic = newValue;
		}
	}

	// Use this for initialization
	void Start () 
	{
		//set the kinematic mode when the character Starts
		SetKinematic(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			Kill();
		}
	}

	public void Kill()
	{
		// Hands the bones to physics; the Animator is disabled so it stops posing them.
		SetKinematic(false);


		GetComponent<Animator> ().enabled = false;
	}
}
