/*
 * Pauses and resumes the in-game HUD. pauseGame fades HUD graphics out and disables their buttons,
 * deactivates the joystick and tutorial callouts, disables the camera's Radar, and sets the shared
 * HornAlert.gamePaused and Variables.isPaused flags. resumeGame reverses each step and returns
 * GameManager to GAMEPLAY. Neither method touches Time.timeScale; that is handled separately by
 * Freeze and UnFreeze. Every serialized reference is null-checked, so any of them may be left
 * unassigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour {

	[SerializeField]
	private GameObject btn_pause;
	[SerializeField]
	private GameObject btn_attack;
	[SerializeField]
	private GameObject btn_secondary_attack;
	[SerializeField]
	private GameObject btn_Jump ;
	[SerializeField]
	private GameObject btn_Grab ;
	[SerializeField]
	private GameObject lbl_PreyCount ;
	[SerializeField]
	private GameObject txt_PreyCount ;
	[SerializeField]
	private GameObject bar_PlayerHealth ;
	[SerializeField]
	private GameObject bar_PlayerHealthFill;
	[SerializeField]
	private GameObject joyStick;
	[SerializeField]
	private GameObject joyStickTutorialCallout;
	[SerializeField]
	private GameObject attackTutorialCallout;
	[SerializeField]
	private GameObject radarTutorialCallout;
	[SerializeField]
	private GameObject JumpTutorialCallout;
	[SerializeField]
	private GameObject GrabTutorialCallout;
	/// <summary>
	/// Hiding uses a zero fade time, so the HUD vanishes at once, while showing fades back in over
	/// half a second.
	/// </summary>
	private float fadingTime;
	private float unFadingTime;
	void Awake()
	{
		fadingTime = 0;
		unFadingTime = 0.5f;
		// The radar stays off for the first three seconds of the scene. Invoke counts scaled time,
		// so a Freeze during that window delays it.
		FindObjectOfType<Radar> ().enabled = false;
		Invoke ("EnableRadar", 3);
	}
	void EnableRadar()
	{
		FindObjectOfType<Radar> ().enabled = true;
	}
	
	public void Freeze()
	{
		// A timeScale of 0 stops physics and scaled-time updates until UnFreeze sets it back to 1.
		Time.timeScale = 0;
	}

	public void UnFreeze()
	{
		Time.timeScale = 1;
	}
		
	public void pauseGame()
	{
		// Set before the HUD is hidden so that HornAlert sees the paused state right away.
		HornAlert.gamePaused = true;
		
	
			// Graphics are faded rather than deactivated, so their objects stay active and only
			// become invisible and non-interactable.
			if (btn_pause) 	{HideHudOnPause (btn_pause,fadingTime);}
			if (btn_attack) 	{HideHudOnPause (btn_attack,fadingTime); }
			if (btn_secondary_attack) 	{HideHudOnPause (btn_secondary_attack,fadingTime); }
			if (btn_Jump) 	{HideHudOnPause (btn_Jump,fadingTime); }
			if (btn_Grab) 	{HideHudOnPause (btn_Grab,fadingTime); }
			if (lbl_PreyCount) 	{HideHudOnPause (lbl_PreyCount,fadingTime); }
			if (txt_PreyCount) 	{HideHudOnPause (txt_PreyCount,fadingTime); }
			if (bar_PlayerHealth) 	{HideHudOnPause (bar_PlayerHealth,fadingTime); }
			if (bar_PlayerHealthFill) 	{HideHudOnPause (bar_PlayerHealthFill,fadingTime); }

			// The joystick and callouts are switched off entirely, which also stops them receiving
			// input.
			if (joyStick) 	{HideGameObject (joyStick); }
			if (joyStickTutorialCallout) {HideGameObject (joyStickTutorialCallout); }
			if (attackTutorialCallout) 	{HideGameObject (attackTutorialCallout); }
			if (radarTutorialCallout) 	{HideGameObject (radarTutorialCallout); }
			if (JumpTutorialCallout) 	{HideGameObject (JumpTutorialCallout); }
			if (GrabTutorialCallout) 	{HideGameObject (GrabTutorialCallout); }
			// Only a Radar on the main camera is toggled here, whereas Awake and EnableRadar act
			// on whichever Radar FindObjectOfType returns.
			if (Camera.main .gameObject.GetComponent<Radar>()) Camera.main.gameObject.GetComponent<Radar>().enabled = false;

		Variables.isPaused = true;
	}
	public void resumeGame()
	{	
		// Mirrors pauseGame: HUD elements fade back in over unFadingTime and get their buttons
		// re-enabled.
		HornAlert.gamePaused = false;
		if(btn_pause) 	{ShowHudOnResume (btn_pause,unFadingTime);}
		if (btn_attack) 	{ShowHudOnResume (btn_attack,unFadingTime); }
		if (btn_secondary_attack) 	{ShowHudOnResume (btn_secondary_attack,unFadingTime); }
		if (btn_Jump) 	{ShowHudOnResume (btn_Jump,unFadingTime); }
		if (btn_Grab) 	{ShowHudOnResume (btn_Grab,unFadingTime); }
		if (lbl_PreyCount) 	{ShowHudOnResume (lbl_PreyCount,unFadingTime); }
		if (txt_PreyCount) 	{ShowHudOnResume (txt_PreyCount,unFadingTime); }
		if (bar_PlayerHealth) 	{ShowHudOnResume (bar_PlayerHealth,unFadingTime); }
		if (bar_PlayerHealthFill) 	{ShowHudOnResume (bar_PlayerHealthFill,unFadingTime); }

		if (joyStick) 	{ShowGameObject (joyStick); }
		// The movement tutorial callout returns only if the player has not moved yet, so it is not
		// shown again once it has been followed.
		if (joyStickTutorialCallout && !Variables.hasPlayerMoved) {ShowGameObject (joyStickTutorialCallout); }
		if (attackTutorialCallout) 	{ShowGameObject (attackTutorialCallout); }
		if (radarTutorialCallout) 	{ShowGameObject (radarTutorialCallout); }
		if (JumpTutorialCallout) 	{ShowGameObject (JumpTutorialCallout); }
		if (GrabTutorialCallout) 	{ShowGameObject (GrabTutorialCallout); }
		if (Camera.main .gameObject.GetComponent<Radar>()) Camera.main.gameObject.GetComponent<Radar>().enabled = true;
	
		Variables.isPaused = false;
		// The game state is changed only after all the HUD and flags are restored.
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
	}

	void ShowGameObject(GameObject go)
	{
		go.SetActive (true);
	}
	void HideGameObject(GameObject go)
	{
		go.SetActive (false);
	}
	void HideHudOnPause(GameObject hudButton,float time)
	{
		// Passing ignoreTimeScale true lets the fade run even while Time.timeScale is 0.
		if (hudButton.GetComponent<Image> ()) 	hudButton.GetComponent<Image> ().CrossFadeAlpha (0, time, true);
		if (hudButton.GetComponent<Text> ()) 	hudButton.GetComponent<Text> ().CrossFadeAlpha (0, time, true);
		if (hudButton.GetComponent<Button> ()) 	hudButton.GetComponent<Button> ().interactable = false;
	}
	void ShowHudOnResume(GameObject hudButton, float time)
	{
		if (hudButton.GetComponent<Image> ()) 	hudButton.GetComponent<Image> ().CrossFadeAlpha (1, time, true);
		if (hudButton.GetComponent<Text> ()) 	hudButton.GetComponent<Text> ().CrossFadeAlpha (1, time, true);
		if (hudButton.GetComponent<Button> ()) 	hudButton.GetComponent<Button> ().interactable = true;
	}

}
