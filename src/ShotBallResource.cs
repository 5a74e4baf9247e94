/*
 * Loads the shot-ball input prefab from Resources, caches it under a fixed key, and makes copies
 * under a given UI node. Each copy gets a zero anchored position, a zero size delta and unit
 * scale, so it matches its anchor rectangle in the parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShotBallResource {
    static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    static readonly string ResourceShotBall = "ShotBall";
    static readonly string ResourcePath = "Prefabs/EventSystem/ShotBallEventSystem";

    static bool _initFlag = false;

    public static void Init() {
        if (_initFlag)
            return;
        _initFlag = true;
        // Unlike the other resource loaders, Init here loads and caches the prefab up front, so
        // the first GetShotBall does not have to load it.
        GetShotBallResource();
    }

    static GameObject GetShotBallResource() {
        if (!ResourceDic.ContainsKey(ResourceShotBall)) {
            ResourceDic.Add(ResourceShotBall, (GameObject)Resources.Load(ResourcePath));
        }
        return ResourceDic[ResourceShotBall];
    }

    public static ShotBallEventSystem GetShotBall(Transform tfNode) {
        // worldPositionStays true keeps the world placement when parenting, so position, size and
        // scale are reset right after.
        var obj = Object.Instantiate(GetShotBallResource(), tfNode, true);
        RectTransform rect = obj.GetComponent<RectTransform>();
        rect.anchoredPosition3D = Vector3.zero;
        rect.sizeDelta = Vector2.zero;
        obj.transform.localScale = Vector3.one;
        return obj.GetComponent<ShotBallEventSystem>();
    }
}
