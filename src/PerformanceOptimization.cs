/*
 * Saves work on off-screen animals by showing the renderer and running the parent Animator only
 * while the renderer is visible to some camera. Unity calls OnBecameVisible and OnBecameInvisible
 * for the renderer on this object.
 */
using UnityEngine;

public class PerformanceOptimization : MonoBehaviour
{//to control rendrerer of foxes,rabit n all animals 
    MeshRenderer meshRenderer;
    SkinnedMeshRenderer skinMeshRenderer;
    Animator anim;
    // Use this for initialization
    void Awake()
    {
        // A MeshRenderer is preferred, so the SkinnedMeshRenderer is used only when the object has
        // no MeshRenderer.
        if (GetComponent<MeshRenderer>())
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }
        else if (GetComponent<SkinnedMeshRenderer>())
        {
            skinMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }
        if (GetComponentInParent<Animator>())
        {
            anim = GetComponentInParent<Animator>();
        }
    }


    private void OnBecameVisible()
    {
        if (meshRenderer)
        {
            meshRenderer.enabled = true;
        }
        else if (skinMeshRenderer)
        {
            skinMeshRenderer.enabled = true;
        }
        // The Animator may belong to this object or to any parent. It is toggled whichever
        // renderer type was found.
        if (anim)
        {
            anim.enabled = true;
        }
    }
    private void OnBecameInvisible()
    {
        if (meshRenderer)
        {
            meshRenderer.enabled = false;
        }
        else if (skinMeshRenderer)
        {
            skinMeshRenderer.enabled = false;
        }
        if (anim)
        {
            anim.enabled = false;
        }
    }
}
