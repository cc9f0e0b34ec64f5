/*
 * Turns shadows on or off in Awake for the listed renderers and lights, based on the device values
 * in StaticVariables. Those statics are read as they stand at Awake, which runs before any Start
 * in the same scene.
 */
using UnityEngine;

public class ShadowsPerDevice : MonoBehaviour
{

    public MeshRenderer[] ObjectsCastingShadows;
    public MeshRenderer[] ObjectsReciveingShadows;
    public Light[] Lights;
    int CastShadowsLength, ReceiveShadowsLength, LightsLength;

    void Awake()
    {
        // An unassigned array counts as length 0, so the loops below skip it instead of throwing.
        CastShadowsLength = ObjectsCastingShadows != null ? ObjectsCastingShadows.Length : 0;
        ReceiveShadowsLength = ObjectsReciveingShadows != null ? ObjectsReciveingShadows.Length : 0;
        LightsLength = Lights != null ? Lights.Length : 0;
        // SystemMemorySize comes from SystemInfo.systemMemorySize, in megabytes. A device with
        // shadow support and 768 MB still gets shadows off.
        if (StaticVariables.supportShadows == false || StaticVariables.SystemMemorySize < 1000)//Disable shadows if support is not given 
        {
            DisableShadows();
        }
        else if ( StaticVariables.supportShadows == true || StaticVariables.SystemMemorySize >= 1000)//Enable shadows accoringly if support is given
        {
            EnableShadows();
        }
    }

    void Update()
    {
    }
    void DisableShadows()
    {
        for (int i = 0; i < CastShadowsLength; i++)
        {
            ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        }
        for (int i = 0; i < ReceiveShadowsLength; i++)
        {
            ObjectsReciveingShadows[i].receiveShadows = false;
        }
        for (int i = 0; i < LightsLength; i++)
        {
            Lights[i].shadows = LightShadows.None;
        }
    }
    void EnableShadows()
    {
        for (int i = 0; i < CastShadowsLength; i++)
        {
            ObjectsCastingShadows[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        }
        for (int i = 0; i < ReceiveShadowsLength; i++)
        {
            ObjectsReciveingShadows[i].receiveShadows = true;
        }
        for (int i = 0; i < LightsLength; i++)
        {
            // Enabled lights use hard shadows.
            Lights[i].shadows = LightShadows.Hard;
        }
    }
}
