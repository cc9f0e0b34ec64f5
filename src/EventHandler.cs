using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EventHandler : MonoBehaviour {
	GameObject player;
	public Text preyCountLabel;
	private int challengeTimer, challengeTimerTotal;
	bool insidegrab = false;
	float attackTimeStamp, attackInterval;
	bool isRepeatAttack;
    public CanvasGroup playerHealthPanel;
    public Image playerHealthBar;
    float updatedPlayerHealth;
    float playerHealthDisplayDuration;
    float playerHitTimeStamp;
    public CanvasGroup enemyHealthPanel;
    public Image enemyHealthBar;
    float healthBarDecreaseFactor, healthBarIncreaseFactor;
	public Image bloodyScreen;
	public Text timeText;
	public GameObject LoadingImage;
	public Sprite LevelTypeHuman;
	public Sprite LevelTypeAnimal;
	public GameObject GrabCallOut;
	public GameObject Jump;
	public GameObject Grab;

	private ReferenceScript spriteReferences;
	private int adsStatus;

	public NPCDetectorCougarEdition NPCDetectByCougar;
	private Animator playerAnimator;

    void Awake() {
		Variables.isAttack = false;
		Variables.isLevelFail = false;
		Variables.isLevelComplete = false;
		Variables.points = 0;
		Variables.hasPlayerMoved = false;

		// For playing sounds in game.
		if(UserPrefs.isSound) {
			SoundManager.Instance.UnMuteSound();
		} else {
			SoundManager.Instance.MuteSound();
		}

		// For playing music in game.
		if(UserPrefs.isMusic) {
			SoundManager.Instance.UnMuteMusic();
		} else {
			SoundManager.Instance.MuteMusic();
		}

		GameManager.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
		LoadingImage.SetActive(true);
		// Jump and grab buttons are only enabled from level 2 on.
		if(UserPrefs.currentLevel>1) Jump.SetActive(true);
		if(UserPrefs.currentLevel>1) Grab.SetActive(true);
    }

	void Start () {
		NPCDetectByCougar = FindObjectOfType<NPCDetectorCougarEdition>();
		insidegrab = false; 
		SoundManager.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);

		player = GameObject.FindWithTag("Player");   
		// One Referrer is created from Resources if none is tagged in the scene, and it is reused
		// otherwise.
		if(GameObject.FindWithTag("Referrer") == null) {
			GameObject referrer = (GameObject) Instantiate(Resources.Load("Referrer"));
			spriteReferences = referrer.GetComponent<ReferenceScript>();
		} else {
			spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}

		// For animating player health and enemy health.
		attackInterval = 0.8f;
		attackTimeStamp = Time.time;
		playerHealthDisplayDuration = 10f;
		playerHitTimeStamp = Time.time;
		Variables.isPlayerHealthBarShowing = false;
		Variables.isEnemyHealthBarShowing = false;
        healthBarDecreaseFactor = 0.01f;
        healthBarIncreaseFactor = 0.3f;

        // setPreyCount uses playerAnimator, which is only assigned at the end of Start.
        setPreyCount();	
		// The loading image is hidden after 0.5 seconds.
		Invoke("DisableLoadingImage", 0.5f);

		playerAnimator = player.GetComponent<Animator>();
	}

	void LateUpdate () {
		// For animating player attack.
		if (isRepeatAttack) {
			attackTimeStamp = Time.time;
			player.GetComponent<PlayerController>().MeleeAttack();
		}

        // Ten seconds after the last hit, the bar is hidden and the timestamp restarts the display
        // window.
        if (Variables.isPlayerHealthBarShowing && Time.time > playerHealthDisplayDuration + playerHitTimeStamp) {
            hidePlayerHealthBar();
            playerHitTimeStamp = Time.time;
        }
    }

	/// <summary> This function sets the number of animals available in the level.
    /// We set a timer and flash it in different color. 
    /// If the number of animals is equal or greater than the objective, we load the level completion scene.
    /// </summary>
	public void setPreyCount() {
		// Points are clamped to zero before display, so negative scores show as 0.
		if(Variables.points < 0) {
			Variables.points = 0;
		}

		preyCountLabel.text = Variables.points.ToString();

		ChangeCounterColor ();
		Invoke("ResetCounterColor", 0.25f);

		// Level completion happens as soon as points reach the target for the current level, and
		// that array needs an entry for that level.
		if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel]) {
			playerAnimator.SetBool("isRun", false);
			playerAnimator.SetFloat("RunSpeed", 0f);
			Camera.main.GetComponent<GameOverManager>().LevelComplete();
		}
	}

	// Called to change the color of the flashing sign.
	private void ChangeCounterColor () {
		preyCountLabel.CrossFadeColor(Color.red, 0.25f, true, true);
	}

	// Called to reset the color of flashing sign to its original color.
	private void ResetCounterColor () {
		preyCountLabel.CrossFadeColor(Color.yellow, 0.25f, true, true);
	}

	/// <summary> This function makes the player perform a simple attack, i.e. the player kicks the obstacle in front of him.</summary>
	public void SimpleAttack() {
		if (!Variables.isAttack) {
			Variables.isAttack = true;
			playerAnimator.SetBool("isAttack", true);
			playerAnimator.SetBool("isRun", false);
			// The int overload of Random.Range excludes the upper bound, so this gives only -1 or
			// 0.
			int randAttack = Random.Range(-1, 1);
			Debug.Log(randAttack);
			playerAnimator.SetFloat("AttackFactor", randAttack);
			// Attack state and movement are both restored after three seconds, and any other
			// attack call is ignored until then.
			Invoke("ResetAttack", 3f);
			Invoke("ResetMoveControl", 3f);
		}
	}

	/// <summary> This function makes the player perform a stomp attack. Not used actually.</summary>
	public void StompAttack() {
		if (!Variables.isAttack) {
			Variables.isAttack = true;
			playerAnimator.SetBool("isAttack", true);
			playerAnimator.SetBool("isRun", false);
			int stompAttack = 1;
			playerAnimator.SetFloat("AttackFactor", stompAttack);
			Invoke("ResetAttack", 3f);
			Invoke("ResetMoveControl", 3f);
		}
	}

	/// <summary> This function allows the player to grab NPCs and vehicles based on if they are detected or not</summary>
	public void GrabObject() {
		insidegrab = false; 
		// No new grab while the player is busy with the last one: its delayed throw acts on the
		// detector's GrabedObject.
		if (!Variables.isAttack && !player.GetComponent<PlayerController>().isBusy) {
		 
		    // This throws if the scene has no NPCDetectorCougarEdition.
		    Collider[] colliders = Physics.OverlapSphere(FindObjectOfType<NPCDetectorCougarEdition>().transform.position, 2f);
		    foreach (Collider collider in colliders) 
		    {
		        // The first human, enemy or traffic car within 2 units starts the grab. If none is
		        // found, the callout is shown for one second.
		        if (collider.CompareTag("Human") || collider.CompareTag("Enemy") || collider.CompareTag("TrafficCar"))
		        {
					insidegrab = true;
		            Variables.isAttack = true; 
		            playerAnimator.SetBool("isRun", false);
				    playerAnimator.SetBool("isRoar", true);
			break;
		        }
		    }
		    if(!insidegrab)
            {
                    GrabCallOut.SetActive(true);
                    Invoke("ResetGrabCallout", 1f);
            }

		}
	}

	private void ResetGrabCallout()
	{
		GrabCallOut.SetActive(false);
	}

	public void JumpPlayer()
	{
		player.GetComponent<PlayerController>().Jump();
	}

	/// <summary> This function resets the simple attack animations.</summary>
	void ResetAttack() {
		Variables.isAttack = false;		
	}

	// To toggle the animation states, to and fro.
	public void ResetMoveControl() {
		playerAnimator.SetBool("isAttack", false);
		playerAnimator.SetBool("isRun", true);		
	}

	// To disable loading image.
	void DisableLoadingImage() {
		MenuManager.loadingCalled = false;
		LoadingImage.SetActive(false);
		Camera.main.GetComponent<Radar>().enabled = true;

	}

	public void blinkBloodyScreen() {
		StartCoroutine(fadeScreen(0.75f, 0f, 2f));
	}

	private IEnumerator fadeScreen(float startAlpha, float endAlpha, float duration) {
		// A duration of 2 makes speed 0.5, so the fade from 0.75 to 0 alpha takes about two
		// seconds of deltaTime.
		float speed = 1 / duration;
		
		Color tempColor = bloodyScreen.color;
		float time = 0;
		
		while(time < 1) {
			tempColor.a = Mathf.Lerp(startAlpha, endAlpha, time);
			bloodyScreen.color = tempColor; 
			// Each step waits for the fixed update, but the amount advanced is the frame's
			// deltaTime.
			yield return new WaitForFixedUpdate();
			time = time + (Time.deltaTime) * speed;
		}   
	}

	public void showPlayerHealthBar() {
		Variables.isPlayerHealthBarShowing = true;
        playerHealthPanel.alpha = 1f;
	}

	public void hidePlayerHealthBar() {
		Variables.isPlayerHealthBarShowing = false;
        playerHealthPanel.alpha = 0f;
    }

    public void setPlayerHealth(int currentHealth, int totalHealth) {
        // The cast keeps this from becoming integer division. A totalHealth of 0 gives Infinity or
        // NaN.
        updatedPlayerHealth = (float)currentHealth / totalHealth;
        playerHealthBar.fillAmount = updatedPlayerHealth;
    }

    public void setPlayerHitTimeStamp() {
        playerHitTimeStamp = Time.time;
    }

    public void showEnemyHealthBar() {
		Variables.isEnemyHealthBarShowing = true;
        enemyHealthPanel.alpha = 1f;
	}

	public void hideEnemyHealthBar() {
		Variables.isEnemyHealthBarShowing = false;
        enemyHealthPanel.alpha = 0f;
    }

    public void setEnemyHealth(int currentHealth, int totalHealth) {
        // The cast keeps this from becoming integer division. A totalHealth of 0 gives Infinity or
        // NaN.
        enemyHealthBar.fillAmount = (float)currentHealth / totalHealth;
    }

	// If a quest fails, stop the timer and load the quest pick panel.
	public void stopTimerOnFailure() {
		Variables.questSuccessful = false;
		CancelInvoke("decrementTimer");
		Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
	}

	// If quest succeeds, stop the timer and load the quest complete panel.
	public void StopTimerOnSuccess() {
		Variables.questSuccessful = true;
		CancelInvoke("decrementTimer");
		GAManager.Instance.LogDesignEvent("GamePlay:LevelCompleteReward");

		Invoke("LoadQuestComplete", 2f);
	}

	// Load the quest complete panel to show rewards.
	void LoadQuestComplete() {
		GameObject questComplete = (GameObject) Instantiate(Resources.Load("uGUIMenus/QuestComplete"));

		// The quest complete prefab must hold the slider at child index 1, with "coins" and "gems"
		// children under it.
		Transform slider = questComplete.transform.GetChild(1);

		// Rewards are indexed first by challenge area, then by the selected challenge.
		int score = Constants.CHALLENGE_SCORES[Variables.currentChallengeArea][Variables.selectedChallengeID];
		int coin = Constants.CHALLENGE_COINS[Variables.currentChallengeArea][Variables.selectedChallengeID];
		int gem = Constants.CHALLENGE_GEMS[Variables.currentChallengeArea][Variables.selectedChallengeID];
		
		Transform coinSlider = slider.FindChild("coins");
		Transform gemSlider = slider.FindChild("gems");

		coinSlider.GetChild(0).gameObject.GetComponent<Text>().text = coin.ToString();
		gemSlider.GetChild(0).gameObject.GetComponent<Text>().text = gem.ToString();

		// To save the game options data.
		UserPrefs.totalScore = UserPrefs.totalScore + score;
		UserPrefs.totalCoins = UserPrefs.totalCoins + coin;
		UserPrefs.totalGems = UserPrefs.totalGems + gem;
		UserPrefs.Save();
	}

	/// <summary> This function is called as long as timer has not hit zero. 
    /// Decrements the timer by 1 and updates the timer text.
    /// If the timer is hit zero, we stop the game and load quest fial panel. 
    /// We also call google analytics to log the failure.
    /// </summary>
	void decrementTimer() {
		// stop the game if the time is finished.
		if(challengeTimer <= 0) {
			CancelInvoke("decrementTimer");
			Variables.questSuccessful = false;
			Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));

			string type = string.Empty;
			if(Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 ||
			   Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5){
				type = "Indoor";
			} else {
				type = "Outdoor";
			}
			GAManager.Instance.LogDesignEvent("GamePlay:LevelFailed" + UserPrefs.currentLevel);

			adsStatus++;
			
		} else {
			// While paused the timer call still happens each second but the count does not go
			// down.
			if(!Variables.isPaused) {
			    challengeTimer--;
				UpdateTimerText();
			}
		}

	}

	// Set the challenge timer for each level and initialize it here. Then invoke the counter in intervals of 1 second.
	public void setChallengeTimer() {
		challengeTimer = Constants.CHALLENGE_TIMER[Variables.currentChallengeArea][Variables.selectedChallengeID];
		challengeTimerTotal = challengeTimer;
		// The first tick runs at once, so a 60 second timer shows 59 straight away.
		InvokeRepeating("decrementTimer", 0, 1f);
	}

	// To check when attack button is down to perform the attack.
	public void OnAttackDown() {		
        player.GetComponent<PlayerController>().MeleeAttack();
        // 1.042 seconds after the last attack, KillIt is cleared on the NPCDetector.
        CancelInvoke("DisbaleKillIt");
        Invoke("DisbaleKillIt", 1.042f);
    }

    private void DisbaleKillIt() {
        FindObjectOfType<NPCDetectorCougarEdition>().KillIt = false;
    }

	// To check if the attack is not repetitive.
	public void OnAttackUp() {  
		isRepeatAttack = false;         
	}

	// To reset the level.
	public void OnResetClick() {
		Application.LoadLevel("mountain_lion");
	}

	// To pause the game.
	public void OnPauseClick() {
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
		AdsManager.Instance.DisplayAd();
	}

	// To change the camera control type by rotating through each type. A rotating cycle.
	public void OnCameraBtnClick() {
		int id = UserPrefs.currentCameraControl + 1;
		// Camera control cycles 1 to 8. Any value outside that range goes back to 1.
		if(id > 8 || id < 1) {
			id = 1;
		}
        
        UserPrefs.currentCameraControl = id;
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Camera.main.GetComponent<SmoothFollow>().SetCameraAngle();
	}

	private void ShowAd() {
	}
		
	// To change the time text to reflect the seconds and the minutes.
	private void UpdateTimerText() {
		// For example 125 seconds gives minutes 2 and seconds 5, shown as "2:05".
		int minutes = challengeTimer/60;
		int seconds = challengeTimer%60;

		string minString = minutes.ToString();
		string secondsString = seconds.ToString();
		if(seconds < 10) {
			secondsString = "0" + seconds.ToString();
		}
		timeText.text = minString + ":" + secondsString;

	}

    // To set the image of ride button for whale mechanism.
    private void SetBtnImage() {
        string nImage = "ride-on-whale-up";
        string pImage = "ride-on-whale-p";
        
        Sprite normalImg = spriteReferences.GetSprite(nImage);
        Sprite pressedImg = spriteReferences.GetSprite(pImage);

        SpriteState buttonSpriteState = new SpriteState();
		buttonSpriteState.pressedSprite = pressedImg;
    }

	// Update the player health bar display.
	public void updateHealthBar() {
		// Each call adds 0.3 to the fill. Unity's fillAmount is clamped to 0 to 1.
		playerHealthBar.fillAmount += healthBarIncreaseFactor;
	}

	// To stop the timer function, if it has been invoked previously.
	public void StopEverything() {
		CancelInvoke("decrementTimer");
	}

	// For jump attack anims.
	public void JumpAttack() {
		playerAnimator.SetBool("JumpAttack", true);
		GameManager.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
		NPCDetectByCougar.KillIt = true;
		// KillIt stays true for a tenth of a second only.
		CancelInvoke("DisableKillIt");
		Invoke("DisableKillIt", 0.1f);
	}

	// For normal attack anims.
	public void NormalAttack() {
		playerAnimator.SetBool("isAttack", true);
		NPCDetectByCougar.KillIt = true;
		CancelInvoke("DisableKillIt");
		Invoke("DisableKillIt", 0.1f);
	}

	// For killing npc after its death animation.
	private void DisableKillIt() {
		NPCDetectByCougar.KillIt = false;
	}

}
