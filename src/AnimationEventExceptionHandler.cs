/*
 * Empty receivers for the swim-stroke animation events, so those event names find a method.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour
{

    public void endSwimStroke()
    {
    }
    public void startSwimStroke()
    {
    }
}
