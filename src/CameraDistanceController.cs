/*
 * Looks up the Animator on the Player-tagged object at start, next to two Inspector floats.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour {

	private Animator playerAnim;
	public float upperVal;
	public float lowerVal;
	// Use this for initialization
	void Start () {
		playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
	}
}
