/// <summary>
/// A renderer's lightmap offset, "a|b|c|d".
/// </summary>
public class LightMapData
{
    public string lightMapOffset;
}
