/*
 * Loads the shoot-bullet input prefab from Resources once, caches it under a fixed key, and makes
 * copies under a given UI node. Each copy gets a zero anchored position, a zero size delta and
 * unit scale, so it matches its anchor rectangle in the parent. Init only sets a flag and loads
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShootBulletResource  {
    static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    static readonly string ResourceName = "ShootBullet";
    static readonly string ResourcePath = "Prefabs/EventSystem/ShootBulletEventSystem";

    static bool _initFlag = false;

    public static void Init() {
        if (_initFlag)
            return;
        _initFlag = true;
    }

    static GameObject GetShootBulletResource() {
        if (!ResourceDic.ContainsKey(ResourceName)) {
            ResourceDic.Add(ResourceName, (GameObject)Resources.Load(ResourcePath));
        }
        return ResourceDic[ResourceName];
    }

    public static ShootBulletEventSystem GetShootBullet(Transform tfNode) {
        // worldPositionStays true keeps the world placement when parenting, so position, size and
        // scale are reset right after.
        var obj = Object.Instantiate(GetShootBulletResource(), tfNode, true);
        RectTransform rect = obj.GetComponent<RectTransform>();
        rect.anchoredPosition3D = Vector3.zero;
        rect.sizeDelta = Vector2.zero;
        obj.transform.localScale = Vector3.one;
        return obj.GetComponent<ShootBulletEventSystem>();
    }
}
