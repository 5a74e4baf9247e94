/*
 * Static shader deformation settings.
 */
using UnityEngine;

public class ShaderDeformGlobalData
{
    public static Vector4 CurveInit = new Vector4(0, 0, 0, 0);
    /// <summary>
    /// Static initializers run in textual order, so CurveEditor reads its default 0 here.
    /// </summary>
    public static Vector4 Vector4Reset = CurveEditor == 1 ? Vector4.zero : CurveInit;
    public static int CurveLock = 1;
    public static int MaxFrame = 5;

    private static int CurveEditor = 0;
}
