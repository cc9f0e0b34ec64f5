/*
 * Logs a design event, resumes the game through the Tutorial-tagged panel's PauseResume, then
 * destroys that panel. It also stores a quest panel reference.
 */
using UnityEngine;

public class CancelTutorial : MonoBehaviour {

    GameObject questPanel;

    void OnClick()
    {
		GAManager.Instance.LogDesignEvent("Tutorial:Controls:Okay");

        GameObject panel = GameObject.FindWithTag("Tutorial");
        panel.GetComponent<PauseResume>().resumeGame();
        Destroy(panel);
    }

    public void setQuestPanel(GameObject panel) {
        questPanel = panel;
    }
}
