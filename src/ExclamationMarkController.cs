/*
 * Spins this object about its y axis at 20 degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class ExclamationMarkController : MonoBehaviour {
	private Transform exclamationTransform;
	private float rotateSpeed;

	void Awake() {
		exclamationTransform = transform;
		rotateSpeed = 20f;
	}

	void LateUpdate() {
            exclamationTransform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
	}
}
