/// <summary>
/// Achievement row: had TargetCount cars of car Level, paid in diamonds.
/// Values stay text; the callers parse them.
/// </summary>
public class UITaskAchievementItem
{
    public string ID;
    public UITaskAchievementItemData Data;
    public UITaskAchievementItem()
    {
        Data = new UITaskAchievementItemData();
    }
}

public class UITaskAchievementItemData
{
    public string Level;
    public string TargetCount;
    public string Diamond;
    public string Path;
    public string Name;
    public string AchievementInfo;
}
