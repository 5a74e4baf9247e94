/// <summary>
/// Role price row, keyed by the role's index in roleList; only GetLockMiniGold reads it.
/// Values stay text; the callers parse them.
/// </summary>
public class UIRoleID
{
    public string ID;
    public UIRoleIDData Data;
    public UIRoleID()
    {
        Data = new UIRoleIDData();
    }
}

public class UIRoleIDData
{
    public string Price;
}
