using UnityEngine;

/// <summary>
/// A traffic car's driving; a grab switches it off.
/// </summary>
public class TrafficAI : MonoBehaviour {

	public bool active = true;
}
