using System.Collections.Generic;

/// <summary>
/// LightMap row of one road mesh: lightmap data keyed by child renderer name.
/// </summary>
public class LightMapList
{
    private Dictionary<string, LightMapData> _lightMapData = new Dictionary<string, LightMapData>();

    public Dictionary<string, LightMapData> GetLightMapData()
    {
        return _lightMapData;
    }
}
