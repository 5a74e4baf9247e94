/// <summary>
/// Shop card row, keyed by car level: sprite path, first gold price, price factor per
/// purchase and diamond price.
/// Values stay text; the callers parse them.
/// </summary>
public class UIShop2CardItem
{
    public string ID;
    public UIShop2CardItemData Data;
    public UIShop2CardItem()
    {
        Data = new UIShop2CardItemData();
    }
}

public class UIShop2CardItemData
{
    public string Path;
    public string FirstBuy;
    public string NextMul;
    public string Diamond;
}
