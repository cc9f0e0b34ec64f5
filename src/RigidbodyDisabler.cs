using UnityEngine;

/// <summary>
/// Receives collision callbacks on this object; each handler body is empty.
/// </summary>
public class RigidbodyDisabler : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collide)
    {

    }
}
