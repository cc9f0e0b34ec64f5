/*
 * Switches the main camera between following the player and views taken from the player's
 * children. Start caches the main camera's SmoothFollow and the children named EmptyBody and
 * FrontCameraPos. SetFrontCamera turns following off and snaps to the front view. ResetCamera
 * turns following back on and snaps to the EmptyBody child. The two whale coroutines slide that
 * child up and back, then return it to where it was.
 */
using UnityEngine;
using System.Collections;

public class CameraPositionController : MonoBehaviour {

	private const string originalCameraPos = "EmptyBody";
	private const string frontCameraPos = "FrontCameraPos";
	private SmoothFollow smoothFollow;
	private Transform player;
	private Transform originalCamera;
	private Transform mermaidFrontCamera;

	void Start () {
		//get the parent play to access the player transform
		smoothFollow = Camera.main.GetComponent<SmoothFollow>();
		player = GameObject.FindWithTag ("Player").transform;

		// Only direct children are scanned. If a name is absent, its field stays null.
		for(int i=0; i< player.childCount; i++) {
			if(player.GetChild(i).name.Equals(originalCameraPos)){
				originalCamera = player.GetChild(i);
			}
			else if(player.GetChild(i).name.Equals(frontCameraPos)){
				mermaidFrontCamera = player.GetChild(i);
			}
		}
	}

	public void SetFrontCamera() {
		smoothFollow.enabled = false;
		Camera.main.transform.position = mermaidFrontCamera.transform.position;
		Camera.main.transform.rotation = mermaidFrontCamera.transform.rotation;
	}

	/// <summary>
	/// Raises the EmptyBody child by 2 and moves it 14 back along local z, keeping x, over about
	/// 0.33 s (100 / 300 per second). Mathf.Lerp clamps, so the final step lands exactly on y+2,
	/// z-14.
	/// </summary>
	public IEnumerator SetWhaleCamera() {

		float lerpPercentage = 0;
		float changeYAxis = 2;
		float changeZAxis = 14;
		float cameraSwitchSpeed = 300;
		float positionY = 0.0f;
		float positionZ = 0.0f;

		Vector3 cameraOriginalPosition = originalCamera.localPosition;

		while (lerpPercentage < 100) {
			lerpPercentage += Time.deltaTime * cameraSwitchSpeed;
			
			positionY = Mathf.Lerp(cameraOriginalPosition.y, cameraOriginalPosition.y+changeYAxis, lerpPercentage/100);
			positionZ = Mathf.Lerp(cameraOriginalPosition.z, cameraOriginalPosition.z-changeZAxis, lerpPercentage/100);
			
			originalCamera.localPosition = new Vector3(originalCamera.localPosition.x, positionY, positionZ);

			yield return new WaitForFixedUpdate ();
		}
	}

	public IEnumerator ResetWhaleCamera() {
		float lerpPercentage = 100;
		float changeYAxis = 2;
		float changeZAxis = 14;
		float cameraSwitchSpeed = 300;
		float positionY = 0.0f;
		float positionZ = 0.0f;
		
		// Runs from the whale position back to where SetWhaleCamera started.
		Vector3 cameraOriginalPosition = originalCamera.localPosition - new Vector3(0, changeYAxis, -changeZAxis);
		
		while (lerpPercentage > 0) {
			lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;

			positionY = Mathf.Lerp(cameraOriginalPosition.y, cameraOriginalPosition.y+changeYAxis, lerpPercentage/100);
			positionZ = Mathf.Lerp(cameraOriginalPosition.z, cameraOriginalPosition.z-changeZAxis, lerpPercentage/100);
			
			originalCamera.localPosition = new Vector3(originalCamera.localPosition.x, positionY, positionZ);
			
			yield return new WaitForFixedUpdate ();
		}
	}

	public void ResetCamera() {
		smoothFollow.enabled = true;
		Camera.main.transform.position = originalCamera.transform.position;
		Camera.main.transform.rotation = originalCamera.transform.rotation;
	}
}
