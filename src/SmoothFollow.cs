using UnityEngine;

/// <summary>
/// On the main camera: follows the target (the Player-tagged object when none is set) from behind
/// at distance and height, with RotationY degrees added to the target's yaw.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 8f;
	public float height = 4f;
	public float RotationY;

	// Distance and height for camera controls 1 to 8.
	float[] presetDistances = {8f, 6f, 10f, 12f, 5f, 9f, 14f, 4f};
	float[] presetHeights = {4f, 3f, 5f, 7f, 2f, 8f, 10f, 1.5f};

	void Start () {
		SetCameraAngle();
	}

	void LateUpdate () {
		if (!target) {
			GameObject player = GameObject.FindWithTag(Tags.player);
			if (!player) {
				return;
			}
			target = player.transform;
		}
		Quaternion rotation = Quaternion.Euler(0f, target.eulerAngles.y + RotationY, 0f);
		transform.position = target.position - rotation * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}

	public void SetCameraAngle() {
		// A control outside 1 to 8 takes the nearest preset.
		int index = Mathf.Clamp(UserPrefs.currentCameraControl, 1, presetDistances.Length) - 1;
		distance = presetDistances[index];
		height = presetHeights[index];
	}
}
