/*
 * When the player enters its trigger, it sets ShoutNow on the parent Animator and plays NPC sound
 * 0.
 */
using UnityEngine;

public class ShoutingMan : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            GetComponentInParent<Animator>().SetBool("ShoutNow", true);
            SingeltonBase<SoundManager>.Instance.playNPCSound(0);
        }
    }
}
