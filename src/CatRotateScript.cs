/*
 * Swings this object about the y axis between 150 and 210 degrees with iTween, three seconds each
 * way with linear easing. Start builds both tween argument tables and starts the first swing.
 * iTween's oncomplete callback calls CatRotationComplete, which flips lowToHigh and starts the
 * opposite swing, so the motion repeats.
 */
using UnityEngine;
using System.Collections;

public class CatRotateScript : MonoBehaviour {

    Vector3 lowerAngle;
    Vector3 higherAngle;
    bool lowToHigh = true;
    float time = 3f;
    Hashtable argsLtoH;
    Hashtable argsHtoL;

	// Use this for initialization
	void Start () {
	    lowerAngle = new Vector3(0, 150, 0);
        higherAngle = new Vector3(0, 210, 0);
        argsLtoH = new Hashtable();
        argsLtoH.Add("time", time);
        argsLtoH.Add("rotation", higherAngle);
        argsLtoH.Add("easetype", iTween.EaseType.linear);
        argsLtoH.Add("oncomplete", "CatRotationComplete");

        argsHtoL = new Hashtable();
        argsHtoL.Add("time", time);
        argsHtoL.Add("rotation", lowerAngle);
        argsHtoL.Add("easetype", iTween.EaseType.linear);
        argsHtoL.Add("oncomplete", "CatRotationComplete");

        iTween.RotateTo(gameObject, argsLtoH);
	}

    void CatRotationComplete() {
        if (lowToHigh) {
            lowToHigh = false;
            iTween.RotateTo(gameObject, argsHtoL);
        }
        else {
            lowToHigh = true;
            iTween.RotateTo(gameObject, argsLtoH);
        }
    }

	// Update is called once per frame
	void Update () {

        // On the frame button 0 goes down, it casts a ray from the main camera through the cursor
        // and checks whether it hits a Player-tagged object.
        if (!Input.GetMouseButtonDown(0)) 
            return;
        
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (!Physics.Raycast (ray, out hit))
			return;
		GameObject touchedObject = hit.collider.gameObject;
		if (!touchedObject.CompareTag ("Player"))
			return;
	}
}
