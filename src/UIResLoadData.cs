/// <summary>
/// Resource load row. Nothing reads the table and none is shipped, so its loader returns null.
/// </summary>
public class UIResLoad
{
    public string ID;
    public UIResLoadData Data;
    public UIResLoad()
    {
        Data = new UIResLoadData();
    }
}

public class UIResLoadData
{
}
