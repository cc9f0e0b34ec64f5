using UnityEngine;

/// <summary>
/// Stops the running particles under the player.
/// </summary>
public class PlayerRunningEffectController : MonoBehaviour {

	public void stopRunEffect() {
		foreach (ParticleSystem effect in GetComponentsInChildren<ParticleSystem>()) {
			effect.Stop();
		}
	}
}
