using UnityEngine;

public class StaticVariables: MonoBehaviour
{

    /// <summary>
    /// Shared static state: the device's shadow support and memory, filled in Start of the first
    /// scene.
    /// </summary>
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows = false;
    public static  bool onlyOnce = false ;
    // Use this for initialization
    void Start()
    {
        supportShadows = SystemInfo.supportsShadows;
        SystemMemorySize = SystemInfo.systemMemorySize;
        videoGraphicsMemorySize = SystemInfo.graphicsMemorySize;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
