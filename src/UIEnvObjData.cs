/// <summary>
/// Preview scenery behind the car on the main screen.
/// Values stay text; the callers parse them.
/// </summary>
public class UIEnvObj
{
    public string ID;
    public UIEnvObjData Data;
    public UIEnvObj()
    {
        Data = new UIEnvObjData();
    }
}

public class UIEnvObjData
{
    public string Path;
}
