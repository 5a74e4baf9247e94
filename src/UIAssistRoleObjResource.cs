/*
 * Loads prefabs from Resources once per path and places new copies of them under a given parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAssistRoleObjResource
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
            ResourceDic.Add(path, (GameObject)Resources.Load(path));
        }
        return ResourceDic[path];
    }

    public static GameObject GetAssistRoleObj(Transform tfNode, string path)
    {
        // A path with no GameObject asset caches null, and Instantiate then throws. The three
        // resets below put the copy at the parent's local origin with unit scale and no local
        // rotation.
        var obj = GameObject.Instantiate(GetResource(path), tfNode, true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localEulerAngles = Vector3.zero;

        return obj;
    }
}
