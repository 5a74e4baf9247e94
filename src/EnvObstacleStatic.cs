using UnityEngine;

/// <summary>
/// 静态障碍物
/// </summary>
public class EnvObstacleStatic : EnvObstacle
{
}
