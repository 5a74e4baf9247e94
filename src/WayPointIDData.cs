using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One waypoint path. PosList and RotList are "x*y*z|...", ActionList "a|b|...", one entry a
/// point; the Mark fields are parsed by the caller.
/// </summary>
public class WayPointIDData
{
    public string PosList;
    public string RotList;
    public string ActionList;
    public string MarkPath;
    public string MarkDegree;
    public string MarkSpeed;

    public List<Vector3> GetPosV3List()
    {
        return ToV3List(PosList);
    }

    public List<Vector3> GetRotV3List()
    {
        return ToV3List(RotList);
    }

    public List<string> GetPosActionList()
    {
        return new List<string>(ActionList.Split('|'));
    }

    public static List<Vector3> ToV3List(string value)
    {
        List<Vector3> list = new List<Vector3>();
        foreach (string str in value.Split('|'))
        {
            string[] v = str.Split('*');
            list.Add(new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture)));
        }
        return list;
    }
}
