/// <summary>
/// Daily task row: "1" counts merges and "2" ads; it pays Gold when above 0, else Diamond.
/// Values stay text; the callers parse them.
/// </summary>
public class UITaskEveryDayItem
{
    public string ID;
    public UITaskEveryDayItemData Data;
    public UITaskEveryDayItem()
    {
        Data = new UITaskEveryDayItemData();
    }
}

public class UITaskEveryDayItemData
{
    public string TargetCount;
    public string Gold;
    public string Diamond;
    public string Path;
}
