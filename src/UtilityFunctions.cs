/*
 * Static helpers for angle and value math: signed Euler differences, linear range remapping, and
 * per-frame easing of a transform toward a target.
 */
using UnityEngine;

public class UtilityFunctions : MonoBehaviour {

	public static Vector3 eulerAnglesBetween(Quaternion from, Quaternion to) {
		// eulerAngles components lie in 0 to 360, so the raw difference falls between -360 and 360
		// and each axis is wrapped once into -180 to 180; for example y 350 to 10 gives -340, then
		// 20.
		Vector3 v = to.eulerAngles - from.eulerAngles;
		
		if (v.x > 180.0f) {
			v.x -= 360.0f;
		} else if (v.x < -180.0f) {
			v.x += 360.0f;
		}
		
		if (v.y > 180.0f) {
			v.y -= 360.0f;
		} else if (v.y < -180.0f) {
			v.y += 360.0f;	
		}
		
		if (v.z > 180.0f) {
			v.z -= 360.0f;
		} else if (v.z < -180.0f) {
			v.z += 360.0f;
		}
		
		return v;
	}

	public static float scale(float OldMin, float OldMax, float NewMin, float NewMax, float OldValue){
		float OldRange = (OldMax - OldMin);
		float NewRange = (NewMax - NewMin);
		 
		// Unclamped linear remap: scale(0,10,0,100,5) is 50 and an input of 15 gives 150; equal
		// OldMin and OldMax divide by zero.
		float NewValue = ( ((OldValue - OldMin) * NewRange) / OldRange) + NewMin;
		
		return(NewValue);
	}

	public static void lookAtTarget(Transform obj, Transform target, float rotateSpeed)
	{
		Quaternion lookAtRotation = Quaternion.LookRotation(target.position - obj.position);
		lookAtRotation = Quaternion.Euler(lookAtRotation.eulerAngles.x, lookAtRotation.eulerAngles.y, 0);
		// Roll is zeroed first; the Slerp fraction Time.deltaTime*rotateSpeed moves part of the
		// way each frame, so this is called every frame.
		obj.rotation = Quaternion.Slerp(obj.rotation, lookAtRotation, Time.deltaTime * rotateSpeed);
	}
	public static void lookAtTargetHorizontal(Transform obj, Transform target, float rotateSpeed)
	{
		Quaternion lookAtRotation = Quaternion.LookRotation(target.position - obj.position);
		// Only yaw is kept, so the object turns around its vertical axis without tilting.
		lookAtRotation = Quaternion.Euler(0, lookAtRotation.eulerAngles.y, 0);
		
		obj.rotation = Quaternion.Slerp(obj.rotation, lookAtRotation, Time.deltaTime * rotateSpeed);
	}

}
