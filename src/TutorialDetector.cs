/*
 * Disables the Radar for three seconds at scene start. In level 0 it also shows the attack prompt
 * for one second the first time an Enemy or Animal enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialDetector : MonoBehaviour
{

    Image AttackButtonImage;
    Text AttackButtonText;
    int promptCount;



    // Use this for initialization
    void Awake()
    {
        promptCount = 0;
        FindObjectOfType<Radar>().enabled = false;
        Invoke("EnableRadar", 3);
        if (UserPrefs.currentLevel == 0)
        {
            // The prompt UI is looked up only in level 0. Other levels leave these fields null,
            // and OnTriggerEnter uses them only under the same level check.
            AttackButtonImage = GameObject.Find("AttackNowImage").GetComponent<Image>();
            AttackButtonText = GameObject.Find("AttackNowText").GetComponent<Text>();
        }
    }

    void EnableRadar()
    {
        // FindObjectOfType looks up the Radar again instead of keeping the reference from Awake.
        FindObjectOfType<Radar>().enabled = true;
    }

    void OnTriggerEnter(Collider collide)
    {
        if (UserPrefs.currentLevel == 0 && promptCount == 0)
        {
            if (collide.gameObject.CompareTag("Enemy") || collide.gameObject.CompareTag("Animal"))
            {
                // Raising promptCount to 1 keeps any later contact from showing the prompt again.
                promptCount++;
                AttackButtonImage.enabled = true;
                AttackButtonText.enabled = true;
                Invoke("DisableNow", 1);
            }
        }
    }

    /// <summary>
    /// Called one second after the prompt appears, and it hides the prompt's image and text.
    /// </summary>
    void DisableNow()
    {
        AttackButtonImage.enabled = false;
        AttackButtonText.enabled = false;
    }

}
