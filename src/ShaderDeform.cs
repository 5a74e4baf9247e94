/*
 * Parses one deformation step from text of the form type:time:x*y*z*w:speed. Numbers are read with
 * the invariant culture, so a dot is the decimal separator.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class ShaderDeform
{
    public int Type;
    public float Time;
    public Vector4 V4;
    public float V4Speed;

    public ShaderDeform(string entry)
    {
        string[] parts = entry.Split(':');
        if (parts.Length == 4)
        {
            Type = int.Parse(parts[0]);
            Time = float.Parse(parts[1], CultureInfo.InvariantCulture);
            V4Speed = float.Parse(parts[3], CultureInfo.InvariantCulture);
            string[] vectorParts = parts[2].Split('*');
            if (vectorParts.Length == 4)
            {
                // While CurveLock is 1, the four numbers are not read and CurveInit is used
                // instead.
                if (ShaderDeformGlobalData.CurveLock == 1)
                {
                    V4 = ShaderDeformGlobalData.CurveInit;
                }
                else
                {
                    // When unlocked, "0:2.5:1*0*0*0:0.5" gives Type 0, Time 2.5, V4 (1,0,0,0) and
                    // V4Speed 0.5.
                    V4 = new Vector4(float.Parse(vectorParts[0], CultureInfo.InvariantCulture), float.Parse(vectorParts[1], CultureInfo.InvariantCulture), float.Parse(vectorParts[2], CultureInfo.InvariantCulture),
                        float.Parse(vectorParts[3], CultureInfo.InvariantCulture));
                }
            }
            else
            {
                V4 = Vector4.zero;
            }
        }
        else
        {
            // An entry without exactly four colon-separated parts gets these defaults instead of
            // being parsed.
            Type = 0;
            Time = 100;
            V4 = Vector4.zero;
            V4Speed = 0.1f;
        }
    }
}
