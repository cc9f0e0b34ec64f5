using UnityEngine;

public class StopParticles : MonoBehaviour {
	private const float stopTime = 3f;
	private ParticleSystem successEffect;

	// Use this for initialization.
	void Awake () {
		successEffect = GetComponent<ParticleSystem>();
		// The particle system is stopped three seconds after the object wakes.
		Invoke("stopParticles", stopTime);
	}

	// To set that the particles have stopped.
	void stopParticles() {
		successEffect.Stop();
	}
}
