using UnityEngine;

public class UnderWater : MonoBehaviour {
	public int underwaterLevel;
	private ParticleSystem bubbles;
	private Transform cameraTransform;
	private bool defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	private Material defaultSkybox;
	private Material noSkybox;

	// Use this for initialization
	void Start () {
		// This expects the bubble particle system on the first child, and throws if there is no
		// child.
		bubbles = transform.GetChild(0).GetComponent<ParticleSystem>();

		// store the default settings.
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultSkybox = RenderSettings.skybox;

		// The background colour is set once at start and is never restored by this script.
		Camera.main.backgroundColor = new Color(0.1f, 0.3f, 0.4f, 0.7f);
		// The position checked is this object's own transform, so the script must sit on the
		// camera.
		cameraTransform = transform;
	}

	// Update is called once per frame
	void LateUpdate () {
		// Below the level: fog in the water colour set as the background at start, and no skybox.
		if(cameraTransform.position.y < underwaterLevel) {
			if (!bubbles.isPlaying) {
				bubbles.Play();
			}

			RenderSettings.fog = true;
			RenderSettings.fogColor = Camera.main.backgroundColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.skybox = noSkybox;
		} else {
		// set everything back to default values.
			if (!bubbles.isStopped) {
				bubbles.Stop();

				RenderSettings.fog = defaultFog;
				RenderSettings.fogColor = defaultFogColor;
				RenderSettings.fogDensity = defaultFogDensity;
				RenderSettings.skybox = defaultSkybox;
			}
		}
	}
}
