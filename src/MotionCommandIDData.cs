/// <summary>
/// MotionCommandId row: AiControl 1 dives at balls; AiSuccess is the success chance in percent.
/// </summary>
public class MotionCommandIDData
{
    public string AiControl;
    public string AiSuccess;
}
