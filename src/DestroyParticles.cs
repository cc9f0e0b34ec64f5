/*
 * Each LateUpdate, destroys this object once its particle system stops being alive.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour
{
	void LateUpdate()
	{
		if (!GetComponent<ParticleSystem>().IsAlive()) {
			Destroy(gameObject);
		}
	}
}
