/// <summary>
/// Animation state of an activity obstacle, stored as int; 0 is Idle.
/// </summary>
public enum EnvObstacleAniState
{
    Idle = 0,
    Activity
}
