/// <summary>
/// ConditionTransferLevel row: the Grade an id needs.
/// </summary>
public class EnvConditionTransferLevelData
{
    public string Grade;
}
