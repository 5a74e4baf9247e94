/// <summary>
/// Layers compared by int cast. The code also uses 12 (box triggers), 13 (ground), 20 (doors)
/// and 26 (paths) as literals.
/// </summary>
public enum LayerEnum
{
    Layer_PlayerCenter = 10,
    Layer_AiCenter = 11,
    Layer_Prop_Another = 14
}
