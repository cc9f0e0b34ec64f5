using UnityEngine;

public class StaticVariables: MonoBehaviour
{

    /// <summary>
    /// Shared static state; supportShadows starts false, so shadows stay off until something sets
    /// it.
    /// </summary>
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows = false;
    public static  bool onlyOnce = false ;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
