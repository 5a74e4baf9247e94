/*
 * Loads the section list prefab from Resources once, caches it under a fixed key, and makes copies
 * under a given UI node. Each copy gets a zero anchored position, a zero size delta and unit
 * scale, so it matches its anchor rectangle in the parent. Init only sets a flag and loads
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectionListResource {
    static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    public static void Init() {
        if (_initFlag)
            return;
        _initFlag = true;
    }

    static GameObject GetSectionListResource() {
        if (!ResourceDic.ContainsKey(ResourceSectionList)) {
            ResourceDic.Add(ResourceSectionList, (GameObject)Resources.Load(ResourcePath));
        }
        return ResourceDic[ResourceSectionList];
    }

    /// <summary>
    /// The cache key and the load path are separate; only the key is used for lookup.
    /// </summary>
    static readonly string ResourceSectionList = "SectionList";
    static readonly string ResourcePath = "Prefabs/UI/SectionList/SectionList";

    static bool _initFlag = false;

    public static SectionListNicknack GetSectionList(Transform tfNode) {
        // worldPositionStays true keeps the world placement when parenting, so position, size and
        // scale are reset right after.
        var obj = Object.Instantiate(GetSectionListResource(), tfNode, true);
        RectTransform rect = obj.GetComponent<RectTransform>();
        rect.anchoredPosition3D = Vector3.zero;
        rect.sizeDelta = Vector2.zero;
        obj.transform.localScale = Vector3.one;
        return obj.GetComponent<SectionListNicknack>();
    }
}
