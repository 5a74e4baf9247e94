/// <summary>
/// Preview model of a car on the main screen, keyed by car level - 1.
/// Values stay text; the callers parse them.
/// </summary>
public class UIRoleObj
{
    public string ID;
    public UIRoleObjData Data;
    public UIRoleObj()
    {
        Data = new UIRoleObjData();
    }
}

public class UIRoleObjData
{
    public string Path;
}
