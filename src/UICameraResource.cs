/*
 * Loads the UI camera prefab from Resources once, under a single constant key, and hands out new
 * instances of it.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UICameraResource
{
    // 缓存 
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly string ResourceUICamera = "UICamera";
    private static readonly string ResourcePath = "Prefabs/UI/UICamera";
    private static bool _initFlag = false;
    private static bool _onlyOne = false;

    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
            GetUICameraResource();
        }
    }

    private static GameObject GetUICameraResource()
    {
        if (!ResourceDic.ContainsKey(ResourceUICamera))
        {
            // Path.Combine joins the folder and the name with the platform separator, giving
            // Prefabs/UI/UICamera, then a separator, then UICamera.
            ResourceDic.Add(ResourceUICamera, (GameObject)Resources.Load(Path.Combine(ResourcePath, ResourceUICamera)));
        }

        return ResourceDic[ResourceUICamera];
    }


    public static GameObject GetUICamera(Transform tfNode = null)
    {
        // Each call creates another camera. With the default null parent, the copy is placed at
        // the scene root.
        return GameObject.Instantiate(GetUICameraResource(), tfNode, true);
    }
}
