/// <summary>
/// Panel names; each ToString() is a prefab name under Prefabs/UI/MusicPanel.
/// </summary>
public enum PanelType
{
    MusicLoadingPanel,
    MusicMainPanel,
    MusicRunPanel
}
