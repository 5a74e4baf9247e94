/// <summary>
/// Assist preview row. Nothing reads the table and none is shipped, so its loader returns null.
/// </summary>
public class UIAssistRoleObj
{
    public string ID;
    public UIAssistRoleObjData Data;
    public UIAssistRoleObj()
    {
        Data = new UIAssistRoleObjData();
    }
}

public class UIAssistRoleObjData
{
}
