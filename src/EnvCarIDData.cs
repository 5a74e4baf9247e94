/// <summary>
/// CarId row: floats, and UseFixedDis 1 or 0.
/// </summary>
public class EnvCarIDData
{
    public string Speed;
    public string InitDistance;
    public string UseFixedDis;
    public string FixedTargetDis;
    public string FixedLocalDis;
}
