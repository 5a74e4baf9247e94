/*
 * Sets the engine's target frame rate to 60 during resource setup.
 */
using UnityEngine;

public class EnvConfiguration
{
    public static void InitResource()
    {
        Application.targetFrameRate = 60;
    }
}
