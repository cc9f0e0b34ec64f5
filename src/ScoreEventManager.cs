using UnityEngine;

/// <summary>
/// On the Manager-tagged object: owns the score popup that ScoreManager hides.
/// </summary>
public class ScoreEventManager : MonoBehaviour {

	public GameObject scorePopup;

	public void HideScore() {
		if (scorePopup) {
			scorePopup.SetActive(false);
		}
	}
}
