/*
 * Displays a frame rate on this object's Text, averaging per-frame rates over each updateInterval
 * and then restarting the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSharpFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;

	private float accum = 0f;
	private float frames = 0;
	private float timeleft;
	private Text fps;

	void Start()
	{
		fps = GetComponent<Text>();
		if (!fps)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}

		// To set maximum frame rate of the game.
		Application.targetFrameRate = 60;

		timeleft = updateInterval;
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		// Rates are scaled by timeScale: 25 frames of 0.02 s at scale 1 sum to 1250, shown as
		// 50.00.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0)
		{
			fps.text = "FPS = " + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			 accum = 0.0f;
            frames = 0;
		}
	}

}
