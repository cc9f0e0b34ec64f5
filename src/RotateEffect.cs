using UnityEngine;

public class RotateEffect : MonoBehaviour {
	private Transform particleTransform;
	private int rotationFactor;

	void Awake() {
		particleTransform = transform;
		// Random.Range with int arguments excludes the upper bound, so each direction is picked
		// with even odds.
		if(Random.Range(0, 2) == 0) {
            rotationFactor = 60; // for clockwise rotation.
		} else {
		    rotationFactor = -60; // for anti-clockwise rotation.
		}
	 }
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime keeps the spin at 60 degrees per second whatever the frame rate.
		particleTransform.Rotate(0, 0, rotationFactor * Time.deltaTime);
	}
}
