/*
 * Each LateUpdate, destroys the parent object once this particle system stops being alive.
 */
using UnityEngine;

public class DestroyChildParticles : MonoBehaviour
{
	void LateUpdate()
	{
		if (!GetComponent<ParticleSystem> ().IsAlive()) {
			Destroy(transform.parent.gameObject);
        }
	}
}
