/// <summary>
/// Contract for being told which target index was selected.
/// </summary>
public interface IMusicEquipmentTarget
{
    void SelectTargetID(int index);
}
