using UnityEngine;

/// <summary>
/// Rotates the camera by a one-finger drag in the top-centre of the screen: x between 25% and 75%
/// of the width, y above 75% of the height.
/// </summary>
public class CameraRotationController : MonoBehaviour {

	private Vector3 firstpoint; //change type on Vector3
	private Vector3 secondpoint;

	private float xAngle; //angle for axes x for rotation
	private float yAngle; //angle for axes y for rotation
	private float xAngTemp; //temp variable for angle
	private float yAngTemp; //temp variable for angle

	private bool rotate;
	// Use this for initialization
	void Start () {
		xAngle=0.0f; //angle for axes x for rotation
		yAngle=0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount >0){
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					firstpoint = Input.GetTouch(0).position;
					xAngTemp = xAngle; 
					// Pitch is clamped here so a drag always starts from a value inside the
					// allowed range.
					yAngTemp = Mathf.Clamp(yAngle,-6.5f,90f);

					//restrict camera rotation to specific region on screen-working fine
					if(firstpoint.x> Screen.width*0.25f && firstpoint.x< Screen.width*0.75f){
						// Rotation is blocked while a Tutorial object exists.
						if(firstpoint.y> Screen.height*0.75f && GameObject.FindWithTag("Tutorial")==null){
							rotate =true;
						}else{
							rotate =false;
						}
					}else{
						rotate =false;
					}
				}
				

				if (rotate && Input.GetTouch(0).phase == TouchPhase.Moved) {
					secondpoint = Input.GetTouch(0).position;
					// A full-width drag turns the camera 180 degrees of yaw; a full-height drag
					// changes pitch by 90 degrees. For example, a drag of half the width adds 90
					// degrees.
					xAngle = xAngTemp + (secondpoint.x - firstpoint.x) *180.0f/Screen.width;
					yAngle = yAngTemp - (secondpoint.y - firstpoint.y) *90.0f/Screen.height;
					//rotate the camera only if input is within specified boundaries
					if(secondpoint.x< Screen.width*0.75f && secondpoint.x> Screen.width*0.25f && secondpoint.y> Screen.height*0.75f){
						transform.eulerAngles = new Vector3(Mathf.Clamp(yAngle,-6.5f,90f),xAngle,0.0f);
					}
			}
		}
	}
}
