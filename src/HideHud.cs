using UnityEngine;

public class HideHud : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void hidehud () 
	{
		// This throws if no object is tagged "Hud". Only the first one found is hidden.
		GameObject.FindWithTag("Hud").gameObject.SetActive(false);
	}
}
