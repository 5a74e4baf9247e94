/*
 * Caches ScriptableObject assets loaded from Resources by path, so each path is loaded on its
 * first request only.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvGameResLoadResource
{
    private static Dictionary<string, ScriptableObject> ResourceDic = new Dictionary<string, ScriptableObject>();

    private static bool initFlag = false;

    public static void InitResource()
    {
        if (!initFlag)
        {
            initFlag = true;
        }
    }

    public static ScriptableObject GetResource(string path)
    {
        if (!ResourceDic.ContainsKey(path))
        {
            // A missing asset is stored as null too, so from then on that path returns null
            // without another load.
            ResourceDic.Add(path, Resources.Load<ScriptableObject>(path));
        }
        return ResourceDic[path];
    }
}
