/// <summary>
/// Assist price row, keyed by the assist's index in assistRoleList; only GetLockMiniGold reads it.
/// Values stay text; the callers parse them.
/// </summary>
public class UIAssistRoleID
{
    public string ID;
    public UIAssistRoleIDData Data;
    public UIAssistRoleID()
    {
        Data = new UIAssistRoleIDData();
    }
}

public class UIAssistRoleIDData
{
    public string Price;
}
