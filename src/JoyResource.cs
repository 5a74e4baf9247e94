/*
 * Loads and caches the joystick UI prefab in the same way. Init preloads it on its first call
 * only. GetJoy clones it under the given parent, resets its RectTransform and returns the
 * TouchJoyStick component.
 */
using System.Collections.Generic;
using UnityEngine;

public class JoyResource
{
    #region 常量

    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    private static readonly string ResourceJoy = "Joy";
    #endregion


    #region 变量

    private static bool initFlag = false;

    #endregion


    #region 构造函数

    public JoyResource()
    {

    }
    #endregion
    

    #region 公开方法

    public void Init()
    {
        if (initFlag)
        {
            return;
        }
        initFlag = true;
        // Loads the prefab ahead of time, so the first GetJoy call finds it already in the cache.
        GetJoyResource();
    }

    #endregion


    #region 私有方法

    private static GameObject GetJoyResource()
    {
        if (!ResourceDic.ContainsKey(ResourceJoy))
        {
            ResourceDic.Add(ResourceJoy, (GameObject)Resources.Load("Prefabs/UI/JoyStick/JoyStick"));
        }
        return ResourceDic[ResourceJoy];
    }

    public static TouchJoyStick GetJoy(Transform tfNode)
    {
        GameObject go = Object.Instantiate(
            GetJoyResource(),
            tfNode,
            true);
        // The prefab root must carry a RectTransform. A zero anchored position and a zero
        // sizeDelta place the clone at its anchors, with a size equal to the anchor rectangle.
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.anchoredPosition3D = Vector3.zero;
        rt.sizeDelta = Vector2.zero;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<TouchJoyStick>();
    }
   
    #endregion
}
