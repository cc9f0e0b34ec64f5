/*
 * Pulls the camera body 7 units forward along its local z when this trigger touches a
 * Building-tagged collider, and eases it back on exit. Awake records the start and close-up
 * points. Each coroutine lerps between these points at 200 percent per second of delta time, so a
 * move lasts about 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class CameraCollisionController : MonoBehaviour {

    [SerializeField]
    private Transform cameraBodyTransform;
	private Vector3 cameraOriginalPosition;
	private Vector3 closeUpPos ;

	void Awake() {
		cameraOriginalPosition = cameraBodyTransform.localPosition;
		closeUpPos = new Vector3(cameraOriginalPosition.x, cameraOriginalPosition.y, cameraOriginalPosition.z + 7f);
	}

	IEnumerator OnCollisionCameraSwitch() {
		int cameraSwitchSpeed = 200;
		float lerpPercentage = 0;
		float lerpRatio = 0;
		// Vector3.Lerp clamps the ratio, so the last step lands exactly on the end point even when
		// the percentage overshoots 100 or drops below 0.
		while (lerpPercentage < 100) {
			lerpPercentage += Time.deltaTime * cameraSwitchSpeed;
			lerpRatio = lerpPercentage / 100;
		
			cameraBodyTransform.localPosition = Vector3.Lerp (cameraOriginalPosition, closeUpPos, lerpRatio);

			yield return new WaitForFixedUpdate ();
		}
	}
	
	IEnumerator OnNoCollisionCameraSwitch() {
		int cameraSwitchSpeed = 200;
		float lerpPercentage = 100;
		float lerpRatio = 0;
		while (lerpPercentage > 0) {
			lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;
			lerpRatio = lerpPercentage / 100;
			
			cameraBodyTransform.localPosition = Vector3.Lerp (cameraOriginalPosition, closeUpPos, lerpRatio);
			
			yield return new WaitForFixedUpdate ();
		}
	}
	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("Building")) {
			//recieves IEnumerator method as an argument
			StartCoroutine (OnCollisionCameraSwitch ());
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("Building")) {
			//recieves IEnumerator method as an argument
			StartCoroutine (OnNoCollisionCameraSwitch ());
		}
	}
}
