using UnityEngine;

public class AnimationRight : MonoBehaviour
{

    // Use this for initializationd
    void Start()
    {
        // Moves to x = 0.65 over 2 seconds when the object starts.
        iTween.MoveTo(gameObject, iTween.Hash("x", 0.65f, "time", 2.0f));
    }
}
