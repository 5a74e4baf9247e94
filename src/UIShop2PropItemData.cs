/// <summary>
/// Shop prop row: keys below 10 are sale props, from 10 on earning props, and the level is
/// key % 10.
/// Values stay text; the callers parse them.
/// </summary>
public class UIShop2PropItem
{
    public string ID;
    public UIShop2PropItemData Data;
    public UIShop2PropItem()
    {
        Data = new UIShop2PropItemData();
    }
}

public class UIShop2PropItemData
{
    public string Path;
    public string Gold;
    public string SalePer;
    public string EarningPer;
}
