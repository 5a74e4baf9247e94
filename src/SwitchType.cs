/// <summary>
/// Sound and music switch, stored as int in MusicPlayerData; 0 means off.
/// </summary>
public enum SwitchType
{
    EClose = 0,
    EStart = 1
}
