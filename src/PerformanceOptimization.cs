using UnityEngine;

/// <summary>
/// Hides the renderer and parent Animator while off-screen. Unity sends these visibility messages
/// only to objects with a renderer.
/// </summary>
public class PerformanceOptimization : MonoBehaviour
{//to control rendrerer of foxes,rabit n all animals 
    MeshRenderer meshRendrer;
    SkinnedMeshRenderer skinMeshRendrer;
    Animator anim;
    // Use this for initialization
    void Awake()
    {
        // A MeshRenderer takes priority; the skinned renderer is used only when there is none.
        if (GetComponent<MeshRenderer>())
        {
            meshRendrer = GetComponent<MeshRenderer>();
        }
        else if (GetComponent<SkinnedMeshRenderer>())
        {
            skinMeshRendrer = GetComponent<SkinnedMeshRenderer>();
        }
        if (GetComponentInParent<Animator>())
        {
            anim = GetComponentInParent<Animator>();
        }
    }


    private void OnBecameVisible()
    {
        if (meshRendrer)
        {
            meshRendrer.enabled = true;
        }
        else if (skinMeshRendrer)
        {
            skinMeshRendrer.enabled = true;
        }
        if (anim)
        {
            anim.enabled = true;
        }
    }
    private void OnBecameInvisible()
    {
        if (meshRendrer)
        {
            meshRendrer.enabled = false;
        }
        else if (skinMeshRendrer)
        {
            skinMeshRendrer.enabled = false;
        }
        if (anim)
        {
            anim.enabled = false;
        }
    }
}
