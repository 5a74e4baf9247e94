using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A waypoint path handed to a prop: points relative to localPos, turned by localRot.
/// </summary>
public class PointClass
{
    public List<Vector3> posList;
    public List<Vector3> rotList;
    public List<string> actionList;
    public int MarkPath;
    public float MarkDegree;
    public float MarkSpeed;
    public Vector3 localPos;
    public Vector3 localRot;
}
