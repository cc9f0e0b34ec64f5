/*
 * Pulses a CanvasGroup's alpha while startFade is true and holds it at 0 otherwise.
 */
using UnityEngine;

public class FeedPlayerController : MonoBehaviour {

    CanvasGroup canvas_group;
	bool fadein = false;
	bool fadeout = false;
	float fadeFactor = 0.8f;
	public bool startFade = false;
	// Use this for initialization
	void Start () {
		canvas_group = GetComponent<CanvasGroup>();
		fadein = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha climbs at 0.8 per second until it passes 0.8, then falls until it is below 0.2,
		// and repeats. One rise from 0.2 to 0.8 takes about 0.75 s.
		if (startFade == true) {
            if (fadeout == true) {
                canvas_group.alpha -= Time.deltaTime* fadeFactor;
                fadein = false;
                if (canvas_group.alpha < 0.2f) {
                    fadein = true;
                    fadeout = false;
                }
            }
            else {
                canvas_group.alpha += Time.deltaTime * fadeFactor;
                fadeout = false;
                if (canvas_group.alpha > 0.8f) {
                    fadeout = true;
                    fadein = false;
                }
            }
        }
        else {
			canvas_group.alpha = 0;
		}
	}
}
