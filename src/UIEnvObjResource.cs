/*
 * Loads GameObject prefabs from Resources once per path and instantiates copies of them under a
 * parent transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEnvObjResource
{
    private static Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    private static bool initFlag = false;

    public static void InitResource()
    {
        if (!initFlag)
        {
            initFlag = true;
        }
    }

    public static GameObject GetResource(string path)
    {
        if (!ResourceDic.ContainsKey(path))
        {
            // A path that loads nothing is cached as null, and an asset that is not a GameObject
            // makes the cast throw.
            ResourceDic.Add(path, (GameObject)Resources.Load(path));
        }
        return ResourceDic[path];
    }

    public static GameObject GetEnvObj(Transform tfNode, string path)
    {
        // Local position, scale and rotation are reset after parenting, so the copy lines up with
        // tfNode whatever tfNode's world transform is.
        var obj = GameObject.Instantiate(GetResource(path), tfNode, true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localEulerAngles = Vector3.zero;

        return obj;
    }
}
