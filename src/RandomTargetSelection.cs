using UnityEngine;

/// <summary>
/// An NPC's wandering target choice; the scripts only switch it off.
/// </summary>
public class RandomTargetSelection : MonoBehaviour {
}
