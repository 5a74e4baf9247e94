using UnityEngine;

/// <summary>
/// Constants shared by the world props: the ground check and the LinkALine curve.
/// </summary>
public class EnvSectionGlobalData
{
    // Items cast their ground ray from one unit above their pivot, so a pivot resting on the
    // ground still hits it.
    public static readonly Vector3 GroundCheckOffset = new Vector3(0f, 1f, 0f);

    // LinkALine looks this far for a LinkBDoor; its fallback end lies 80 ahead as well.
    public const float LineDetectionDistance = 80f;
    // Spheres drawn along the curve, their scale and their colour.
    public const int PointCount = 20;
    public const float PointScale = 0.3f;
    public static readonly Color PointColor = Color.yellow;
}
