/*
 * Applies stored lightmap offsets to the road mesh's child renderers when the node initialises,
 * matching first the mesh's name and then each renderer's name against the lightmap table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class EnvRoadBase : EnvNodeBase
{
    public Transform roadMesh;

    private Dictionary<string, LightMapList> m_dicLightMapData;

    public override void InitIt()
    {
        base.InitIt();

        if (roadMesh != null)
        {
            if (m_dicLightMapData == null)
            {
                // The table is fetched once and reused on later InitIt calls.
                m_dicLightMapData = EnvAssistResource.LightMap;
            }

            // A mesh name with no row leaves the lightmaps as they are.
            m_dicLightMapData.TryGetValue(roadMesh.name, out LightMapList dicLightMapData);

            if (dicLightMapData != null)
            {
                // Only direct children are checked; children without a matching name keep their
                // lightmap settings, and every match is pointed at lightmap index 0.
                for (int i = 0; i < roadMesh.childCount; i++)
                {
                    MeshRenderer renderer = roadMesh.GetChild(i).GetComponent<MeshRenderer>();

                    if (renderer != null && dicLightMapData.GetLightMapData().ContainsKey(renderer.name))
                    {
                        LightMapData data = dicLightMapData.GetLightMapData()[renderer.name];
                        renderer.lightmapIndex = 0;
                        renderer.lightmapScaleOffset = StringToVector4(data.lightMapOffset);
                    }
                }
            }
        }


    }

    /// <summary>
    /// Expects four '|'-separated floats parsed with the invariant culture: "0.5|0.5|0.25|0" gives
    /// (0.5, 0.5, 0.25, 0).
    /// </summary>
    private Vector4 StringToVector4(string _pos)
    {
        string[] pos = _pos.Split('|');
        return new Vector4(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture), float.Parse(pos[3], CultureInfo.InvariantCulture));
    }
}
