/*
 * Sets per-layer culling distances on the main camera once at startup, so objects on layers 8, 9
 * and 10 are culled beyond 70, 90 and 60 units.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Unity expects one entry per layer (32). Zero entries fall back to the camera's far clip
		// plane.
		float[] distances = new float[32];
		distances[8] =70;
		distances[9] = 90; 
		distances[10] = 60;
		Camera.main.layerCullDistances = distances;
	}
}
