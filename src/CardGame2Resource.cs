using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches the car board prefab and instantiates it under a node.
/// </summary>
public class CardGame2Resource
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    private static readonly string ResourceName = "CardGame2";
    private static readonly string ResourcePath = "Prefabs/UI/CardGame2/CardGame2";

    private static GameObject GetCardGame2Resource()
    {
        if (!ResourceDic.ContainsKey(ResourceName))
        {
            ResourceDic.Add(ResourceName, (GameObject)Resources.Load(ResourcePath));
        }
        return ResourceDic[ResourceName];
    }

    public static CardGame2 GetCardGame2(Transform tfNode)
    {
        // Instantiated with worldPositionStays true, so position, size and scale are reset
        // afterwards to fill the parent node. The caller runs CreateIt.
        var obj = Object.Instantiate(GetCardGame2Resource(), tfNode, true);
        RectTransform rect = obj.GetComponent<RectTransform>();
        rect.anchoredPosition3D = Vector3.zero;
        rect.sizeDelta = Vector2.zero;
        obj.transform.localScale = Vector3.one;
        return obj.GetComponent<CardGame2>();
    }
}
