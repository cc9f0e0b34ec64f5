using UnityEngine;

/// <summary>
/// The camera's radar; the scripts only switch it on and off.
/// </summary>
public class Radar : MonoBehaviour {
}
