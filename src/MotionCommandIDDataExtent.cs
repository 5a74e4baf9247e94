using UnityEngine;

/// <summary>
/// One goalkeeper motion: for Time seconds, CtlMode 0 moves along Direction at Speed, 1000
/// follows a path; AniName is the animator trigger.
/// </summary>
public class MotionCommandIDDataExtent
{
    public float Time;
    public int CtlMode;
    public Vector3 Direction;
    public string AniName;
    public float Speed;
}
