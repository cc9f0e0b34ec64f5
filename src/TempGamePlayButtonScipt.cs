using UnityEngine;

public class TempGamePlayButtonScipt : MonoBehaviour {

    public Animator anim;
    public NPCDetectorCougarEdition NPCDetectByCougar;
    /// <summary>
    /// Needs a Player-tagged object with an Animator and an NPCDetectorCougarEdition in the scene.
    /// </summary>
    void Awake()
    {
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        NPCDetectByCougar = FindObjectOfType<NPCDetectorCougarEdition>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void JumpAttack()
    {
        anim.SetBool("JumpAttack", true);
        NPCDetectByCougar.KillIt = true;
        // KillIt stays true for one second after the last press, then DisableKillIt clears it.
        CancelInvoke("DisableKillIt");
        Invoke("DisableKillIt", 1.0f);
    }
    public void NormalAttack()
    {
        anim.SetBool("NormalAttack", true);
        NPCDetectByCougar.KillIt = true;
        CancelInvoke("DisableKillIt");
        Invoke("DisableKillIt", 1.0f);
    }
    void DisableKillIt()
    {
        NPCDetectByCougar.KillIt = false;
    }
}
