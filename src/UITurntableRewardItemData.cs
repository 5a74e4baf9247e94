/// <summary>
/// Turntable slot row: the sprite path of the slot's reward.
/// Values stay text; the callers parse them.
/// </summary>
public class UITurntableRewardItem
{
    public string ID;
    public UITurntableRewardItemData Data;
    public UITurntableRewardItem()
    {
        Data = new UITurntableRewardItemData();
    }
}

public class UITurntableRewardItemData
{
    public string Reward;
}
