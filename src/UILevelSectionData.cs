/// <summary>
/// Level row: the section count, and one bullet count per section joined by '|'.
/// Values stay text; the callers parse them.
/// </summary>
public class UILevelSection
{
    public string ID;
    public UILevelSectionData Data;
    public UILevelSection()
    {
        Data = new UILevelSectionData();
    }
}

public class UILevelSectionData
{
    public string Section;
    public string BulletList;
}
