/// <summary>
/// Equipment car row, keyed "1".."40"; Path is the carousel item prefab.
/// Values stay text; the callers parse them.
/// </summary>
public class UIEquipmentCardItem
{
    public string ID;
    public UIEquipmentCardItemData Data;
    public UIEquipmentCardItem()
    {
        Data = new UIEquipmentCardItemData();
    }
}

public class UIEquipmentCardItemData
{
    public string Name;
    public string Path;
    public string Power;
    public string MaxPower;
}
