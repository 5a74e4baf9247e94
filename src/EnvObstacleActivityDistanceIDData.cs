/// <summary>
/// ObstacleActivityDistanceId row: floats.
/// </summary>
public class EnvObstacleActivityDistanceIDData
{
    public string InitDistance;
    public string Rate;
    public string MinTargetSpeed;
    public string MinSpeed;
    public string MaxSpeed;
}
