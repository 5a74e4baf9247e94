/// <summary>
/// ConditionTransferId row: Grammar holds groups of ids "a*b|...".
/// </summary>
public class EnvConditionTransferIDData
{
    public string Grammar;
}
