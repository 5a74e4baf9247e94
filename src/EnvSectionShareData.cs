using System.Collections.Generic;

/// <summary>
/// Shared world pickups and transfer state, kept as a lazy singleton.
/// </summary>
public class EnvSectionShareData
{
    private static EnvSectionShareData _sharedData = null;
    public int GoldCoin;
    // Coins added per gold coin picked up.
    public int GoldCoinMul = 1;
    public int Diamond;
    // Round-robin index per condition transfer key.
    public Dictionary<string, int> ConditionTransferCountDic = new Dictionary<string, int>();
    // Compared with the ConditionTransferLevel grades.
    public int Grade;

    public static EnvSectionShareData GetInstance()
    {
        if (_sharedData == null)
        {
            _sharedData = new EnvSectionShareData();
        }
        return _sharedData;
    }
}
