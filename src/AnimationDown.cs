/*
 * Slides the object in with iTween when it starts, unless it is named AnimalDescriptionPanel; that
 * panel moves only when OpenAnimate is called.
 */
using UnityEngine;

public class AnimationDown : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (gameObject.name != "AnimalDescriptionPanel")
        {
            OpenAnimate();
        }
    }

    public void OpenAnimate()
    {
        // MoveFrom places the object at y 1 and eases it back to its current y over two seconds.
        iTween.MoveFrom(gameObject, iTween.Hash("y", 1f, "time", 2.0f));
    }

    public void CloseAnimate()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 3f, "time", 2.0f));
    }
}
