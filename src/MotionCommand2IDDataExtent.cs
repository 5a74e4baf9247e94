using UnityEngine;

/// <summary>
/// One physics AI motion: for Time seconds, moves along Direction at Speed and turns about
/// Rotation at RotSpeed.
/// </summary>
public class MotionCommand2IDDataExtent
{
    public float Time;
    public Vector3 Direction;
    public float Speed;
    public Vector3 Rotation;
    public float RotSpeed;
}
