/*
 * Loads the shadow prefab from Resources once, caches it in a static dictionary keyed by name, and
 * makes a fresh copy on each GetFastShadow call, returning the copy's FastShadow component. Init
 * only sets a flag and loads nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class FastShadowResource
{
    #region 常量

    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    private static readonly string ResourceFastShadow = "FastShadow";

    #endregion


    #region 变量

    private static bool initFlag = false;

    #endregion


    #region 构造函数

    public FastShadowResource()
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
    }

    #endregion


    #region 私有方法

    private static GameObject GetFastShadowResource()
    {
        if (!ResourceDic.ContainsKey(ResourceFastShadow))
        {
            // The first call loads Shadow/FastShadow, and later calls reuse the cached prefab.
            ResourceDic.Add(ResourceFastShadow, (GameObject)Resources.Load("Shadow/FastShadow"));
            
        }
        return ResourceDic[ResourceFastShadow];
    }

    public static FastShadow GetFastShadow(Transform tfNode)
    {
        // Passing true keeps the world pose while parenting, but the next three lines reset the
        // local transform anyway. With a null parent, as EnvFastShadow passes, the copy sits at
        // the scene root and these local values are also world values.
        GameObject go = Object.Instantiate(
            GetFastShadowResource(),
            tfNode,
            true);
        if (go == null)
        {
            Debug.LogError("go == null");
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<FastShadow>();
    }

    #endregion
}
