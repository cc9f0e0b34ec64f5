using UnityEngine;
using System.Collections.Generic;

public class ArrowController : MonoBehaviour {
	private GameObject arrow, currTarget;
	private GameObject player;
	private Rigidbody[] animals;
	private Dictionary<int, string> targets;

	void Start() {
		arrow = gameObject;
		animals = FindObjectsOfType<Rigidbody>();
		player = GameObject.FindWithTag("Player");

		targets = new Dictionary<int, string>();
		populateObjectiveDictionary();
	}

	// To rotate arrow according to object positon.
	void LateUpdate() {
		if(arrow != null && currTarget != null) {
			arrow.transform.LookAt(currTarget.transform.position);
		}
	}

	/// <summary> This function enables the hint arrow which points to various objects in the level.
    /// We calculate the Euclidean distance between the player game object and other objects.
    /// Then, we calculate the least distance object and make the arrow point to the object.
    /// </summary>
    /// <param name="objectives"> This is the list of objectives we need to achieve to finish the level.</param>
	public void EnableHintArrow(List<int> objectives) {
		// Objects 1000 units or more away are never chosen as the target.
		float dist = 1000f;
		// The objectives argument is never read; candidates are every object tagged "Hud".
		GameObject[] hud = GameObject.FindGameObjectsWithTag("Hud");

		for(int i = 0; i < hud.Length; i++) {
			// The player is looked up again if the cached reference is missing, and the next line
			// throws if none is found.
			if(!player) {
				player = GameObject.FindWithTag("Player");
			}

			// Only a strictly closer object replaces the target, so the first of two equal
			// distances wins.
			if(Vector3.Distance(player.transform.position, hud[i].transform.position) < dist) {
				currTarget = hud[i];

				dist = Vector3.Distance(player.transform.position, hud[i].transform.position);
			}
		}
    }

	public void UpdateArrowTarget() {
	}

	public void EnableHintArrow() {
	}
	
	private void populateObjectiveDictionary() {
	}
	
	// To get the target name from the dictionary.
	private string getObjectiveName(int key) {
		// This throws KeyNotFoundException for a key that was never added.
		return targets[key];
	}
}
