/// <summary>
/// Equipment bullet row, keyed "1".."5"; Path is the carousel item prefab, Price is in
/// diamonds.
/// Values stay text; the callers parse them.
/// </summary>
public class UIEquipmentBulletItem
{
    public string ID;
    public UIEquipmentBulletItemData Data;
    public UIEquipmentBulletItem()
    {
        Data = new UIEquipmentBulletItemData();
    }
}

public class UIEquipmentBulletItemData
{
    public string Name;
    public string Path;
    public string Price;
}
