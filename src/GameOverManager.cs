/*
 * Runs the end-of-level sequence for a win or a loss. LevelComplete and LevelFail stop player
 * control, disable the Radar and start a camera coroutine, and each coroutine ends by putting
 * GameManager into CAMERAROTATION. Update then waits 1.5 s after a win or 3 s after a loss and
 * makes one final state change: the rate prompt, the level-complete screen or the level-fail
 * screen. The state field records which outcome is running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour {

	enum LevelState {LEVELCOMPLETE,LEVELFAIL};
	GameObject player;
	float rotate;
	bool isRotateCamera;
    Animator anim;
	bool isCompleteRotation;
    bool isLevelCompletion;
    GameObject joystick;
    int rotationAngle = 250;
	LevelState state;
	// Use this for initialization
	void Start () {
        // Caches the player and its Animator, and clears the shared level flags so a new scene
        // starts in play.
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
		isRotateCamera = false;
		player =GameObject.FindWithTag("Player");
		Variables.isLevelComplete=false;
        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
	}

	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION) {
			Variables.isLevelComplete=true;
			//do camera rotation only once
			if(!isCompleteRotation){
				isCompleteRotation = true;

				if(state==LevelState.LEVELCOMPLETE)
					Invoke ("setIsLevelCompletion", 1.5f);
				else if(state==LevelState.LEVELFAIL)
					Invoke ("setIsLevelCompletion", 3f);
			}
            if (isLevelCompletion) {
                //set to false so that next loop does not enterr
                isLevelCompletion = false;

				if(state==LevelState.LEVELCOMPLETE){
					Variables.rateCount++;
					// Every third completed level, for a user who has not rated yet, shows the
					// rate prompt instead of the level-complete screen and restarts the count.
					if(Variables.rateCount>=3 && !UserPrefs.isRatesUS) {
						GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
						Variables.rateCount=0;
					}else{
						GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().SetFloat ("MovementFactor", 0f);
						FindObjectOfType<Radar>().enabled=false;
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
					}
			}else if(state==LevelState.LEVELFAIL) {
					    GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().SetFloat ("MovementFactor", 0f);
						Destroy(GameObject.FindWithTag("Hud"));
						FindObjectOfType<Radar>().enabled=false;
						GameManager.Instance.ChangeState (GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
				}
            }
		}
	}

	public void LevelComplete(){
		// The isLevelComplete flag and the GAMEPLAY check make any second call do nothing.
		if(!Variables.isLevelComplete && GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY){
			Variables.isLevelComplete = true;
			Destroy(GameObject.FindWithTag("Hud"));
			joystick = GameObject.FindWithTag("Joystick");
			if (joystick) {
				joystick.SetActive(false);
			}
			FindObjectOfType<Radar>().enabled=false;
			state = LevelState.LEVELCOMPLETE;
			player.GetComponent<PlayerRunningEffectController>().stopRunEffect();

			// A human still held is thrown now instead of waiting for its scheduled ThrowHuman
			// invoke.
			if(FindObjectOfType<NPCDetectorCougarEdition>().GrabedObject) {
				FindObjectOfType<NPCDetectorCougarEdition>().CancelInvoke("ThrowHuman");
				FindObjectOfType<NPCDetectorCougarEdition>().ThrowHuman();
			}
            
			player.GetComponent<PlayerController> ().enabled = false;
			player.GetComponent<Animator> ().SetBool ("ror", true);
			Invoke ("setCameraRotation", 0.1f);
			GameManager.Instance.AddCoins(Constants.CHALLENGE_REWARD);
		}
	}

	public void LevelFail(){
		if(GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY){
			FindObjectOfType<Radar>().enabled=false;
			state = LevelState.LEVELFAIL;
			// Play stops at once, but the 3 s wait in Update starts only once the camera is up.
			isCompleteRotation = true;
			GameManager.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.CAMERAROTATION);
			player.GetComponent<PlayerController>().enabled=false;
			player.GetComponent<Animator>().SetBool("isDie",true);
			joystick = GameObject.FindWithTag("Joystick");
			joystick.SetActive(false);
			StartCoroutine (cameraFail());

		}
	}

	void Death(){
		anim.SetBool ("isIdle", false);
		anim.SetBool ("isDie", false);
	}

    void setCameraRotation() {
        StartCoroutine(cameraReset());
    }

    IEnumerator cameraReset() {
			yield return new WaitForSeconds(1f);
			// Turns the follow camera 10 degrees every 0.1 s until RotationY reaches 180. Starting
			// from 0, that is 18 steps, about 1.8 s.
			while (GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().RotationY < 180f) {
				GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().RotationY += 10f;
				yield return new WaitForSeconds(0.1f);
			}
			yield return new WaitForSeconds(1f);
			GameManager.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.CAMERAROTATION);
    }

	/// <summary>
	/// Waits 1.5 s, then lifts the follow camera 0.15 units every 0.1 s, with distance held at 0.8,
	/// until height reaches 50. From a height of 20, that is 200 steps, about 20 s. Clearing
	/// isCompleteRotation and re-entering CAMERAROTATION lets Update schedule the 3 s fail delay.
	/// </summary>
	IEnumerator cameraFail() {
		//Wait for 1.5 sec before changing the camera
		yield return new WaitForSeconds(1.5f);

		//run camera height adjustment loop until height reaches 50
		while (GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().height < 50f) {
			GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().height += 0.15f;
			GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().distance = 0.8f;
			yield return new WaitForSeconds(0.1f);
		}

		//wait for 1 sec before rotating the camera
		yield return new WaitForSeconds(1f);
		isCompleteRotation = false;
		GameManager.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.CAMERAROTATION);
	}

	/// <summary>
	/// Raises the flag that Update checks and restores normal time scale.
	/// </summary>
	void setIsLevelCompletion() {
		isLevelCompletion = true;
		Time.timeScale = 1f;
	}
}
