/*
 * Keeps two caches keyed by panel name: loaded prefabs and the UIBase of each instantiated panel.
 * GetUIPanel builds a panel once and then returns that same instance. ReleaseResource destroys the
 * instances but keeps the prefabs, so the next request instantiates again from the cached prefab.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
///  UI资源获取器
/// </summary>
public class UIPanelResource
{
    // 缓存 
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly Dictionary<string, UIBase> ResourceUIBaseDic = new Dictionary<string, UIBase>();

    private static readonly string ResourcePath = "Prefabs/UI/MusicPanel";
    // 初始化控制器 
    private static bool _initFlag = false;

    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
        }
    }

    /// <summary>
    /// 获取UI预制体
    /// </summary>
    /// <returns>The panel resource.</returns>
    /// <param name="name">Name.</param>
    private static GameObject GetUIPanelResource(string name)
    {
        if (!ResourceDic.ContainsKey(name))
        {
            // For example, the name MusicMainPanel loads from Prefabs/UI/MusicPanel joined with
            // MusicMainPanel by Path.Combine.
            ResourceDic.Add(name, (GameObject)Resources.Load(Path.Combine(ResourcePath, name)));
        }
        return ResourceDic[name];
    }

    /// <summary>
    /// 获取UIBase 无则创建
    /// </summary>
    /// <returns>The panel.</returns>
    /// <param name="name">Name.</param>
    public static UIBase GetUIPanel(string name, Transform tfNode)
    {
        // tfNode is used only when the panel is first created; later calls return the cached panel
        // wherever it sits.
        if (!ResourceUIBaseDic.ContainsKey(name))
        {
            //实例化UI
            var obj = GameObject.Instantiate(GetUIPanelResource(name), tfNode, true);
            RectTransform rt = obj.GetComponent<RectTransform>();
            // A zero anchored position and a zero size delta make a panel with stretched anchors
            // fill its parent exactly.
            rt.anchoredPosition3D = Vector3.zero;
            rt.sizeDelta = Vector2.zero;
            obj.transform.localScale = Vector3.one;
            //获得UI脚本（一定要在UI的prefabs上面挂载对应的脚本）
            var uibase = obj.GetComponent<UIBase>();

            // The prefab root must carry a UIBase component, or this call throws a
            // NullReferenceException.
            uibase.CreateIt();

            ResourceUIBaseDic.Add(name, uibase);
        }
        return ResourceUIBaseDic[name];
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public static void ReleaseResource()
    {
        foreach (var panel in ResourceUIBaseDic.Values) //释放UI
        {
            GameObject.Destroy(panel.gameObject);
        }
        // Destroy takes effect at the end of the frame. Because the dictionary is cleared at once,
        // a GetUIPanel call in the same frame builds a fresh panel.
        ResourceUIBaseDic.Clear();
    }
}
