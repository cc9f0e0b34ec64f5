using UnityEngine;

public class ChallengeAreasController : MonoBehaviour {
	private const string challengeArea1 = "ChallengeArea1";
	private const string challengeArea2 = "ChallengeArea2";
	private const string challengeArea3 = "ChallengeArea3";
	private const string challengeArea4 = "ChallengeArea4";
	private const string challengeArea5 = "ChallengeArea5";
	private const string challengeArea9 = "ChallengeArea9";
	private const string questPickPanel = "uGUIMenus/QuestPickPanel";
	private Transform challengeTransform;
	private float translationFactor;
	private float oscillationAmplitude;
	private int areaID;

	// Use this for initialization
	void Awake () {
		challengeTransform = transform;
		oscillationAmplitude = 0.001f;
		translationFactor = 2f;

		// To map the area object to its id.
		if(gameObject.name.Equals(challengeArea1)) {
			areaID = 0;
		} else if(gameObject.name.Equals(challengeArea2)) {
			areaID = 1;
		} else if(gameObject.name.Equals(challengeArea3)) {
			areaID = 2;
		} else if(gameObject.name.Equals(challengeArea4)) {
			areaID = 3;
		} else if(gameObject.name.Equals(challengeArea5)) {
			areaID = 4;
		} else if(gameObject.name.Equals(challengeArea9)) {
			// ChallengeArea9 maps to ID 9, not the next free number.
			areaID = 9;
		}
	}

	// To make the area float up and down.
	void LateUpdate () {
		// Translate is called each frame with a cosine step, so the area moves by roughly ±0.001/2
		// around its start and does not drift far.
		challengeTransform.Translate(0, oscillationAmplitude * Mathf.Cos(Time.time * translationFactor), 0);
	}

	// To show the quest pick panel when the player enters the area.
	void OnTriggerEnter(Collider obj) {
		// At most one quest panel exists at a time, and none opens while a challenge is running.
		if(obj.CompareTag("Player") && GameObject.FindWithTag("QuestPickPanel") == null && !Variables.isChallengeOn) {
			Variables.currentChallengeArea = areaID;
			Instantiate(Resources.Load(questPickPanel));
		}
	}

	void OnTriggerExit(Collider obj) {
		// The player leaving removes the panel 2.5 seconds later.
		if(obj.CompareTag("Player")) {
			Invoke("DestroyPanel", 2.5f);
		}
	}

	// To remove the quest pick panel.
	void DestroyPanel() {
		GameObject panel = GameObject.FindWithTag("QuestPickPanel");
		if(panel != null) {
			Destroy(panel);
		}
	}
}
