/*
 * Shows short text tips from a pool that each caller keeps, as its own list plus a parent node.
 * Each request reuses the first inactive tip or instantiates a new one from a prefab. The prefab
 * is cached after its first Resources.Load. TipGadgetGlobalData holds the tip strings callers pass
 * in.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipGadgetGlobalData
{
    public static readonly string DiamondUnEnought = "钻石不足";
    public static readonly string GoldUnEnought = "金币不足";
    public static readonly string SpaceUnEnought = "没有多余空位";
}

public class TipGadgetManager 
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly string ResourceName = "MusicTipGadget";
    private static readonly string ResourcePath = "Prefabs/UI/MusicPanel/" + ResourceName;

    private static bool _initFlag = false;

    /// <summary>
    /// Only sets the flag; nothing is loaded here.
    /// </summary>
    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
        }
    }

    private static GameObject GetTipGadgetResource()
    {
        if (!ResourceDic.ContainsKey(ResourceName))
        {
            // The loaded prefab is cached under its name, so later calls skip Resources.Load.
            ResourceDic.Add(ResourceName, (GameObject)Resources.Load(ResourcePath));
        }

        return ResourceDic[ResourceName];
    }

    private static TipGadget GetTipGadget(Transform tfNode)
    {
        // worldPositionStays is true, so the instance keeps its world pose; the next lines reset
        // anchored position, size and scale to sit on the node.
        GameObject tipObj = GameObject.Instantiate(GetTipGadgetResource(), tfNode, true);
        RectTransform rectTransform = tipObj.GetComponent<RectTransform>();
        rectTransform.anchoredPosition3D = Vector3.zero;
        rectTransform.sizeDelta = Vector2.zero;
        tipObj.transform.localScale = Vector3.one;
        return tipObj.GetComponent<TipGadget>();
    }

    public static void TipGadgetControl(string tip, ref List<TipGadget> _tipGadgetList, Transform _tipGadgetNode)
    {
        TipGadget tipGadget = null;
        // An inactive tip has finished its previous showing; the first one found is reused.
        foreach (var candidate in _tipGadgetList)
        {
            if (!candidate.gameObject.activeSelf)
            {
                tipGadget = candidate;
                break;
            }
        }
        // With no free tip, a new one is created and initialised, then added to the caller's list,
        // which grows by one whenever all tips are busy.
        if (tipGadget == null)
        {
            tipGadget = GetTipGadget(_tipGadgetNode);
            tipGadget.CreateIt();
            tipGadget.gameObject.SetActive(true);
            _tipGadgetList.Add(tipGadget);
        }

        tipGadget.ShowIt(tip);
    }
}
