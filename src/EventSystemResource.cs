/*
 * Loads the EventSystem prefab from Resources once, caches it in a static dictionary and
 * instantiates copies on request. Init only preloads the prefab. GetEventSystem loads it on demand
 * when Init was never called.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class EventSystemResource
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    private static readonly string ResourceEventSystem = "EventSystem";
    private static readonly string ResourcePath = "Prefabs/EventSystem";
    private static bool _initFlag = false;
    private static bool _onlyOne = false;
    //初始化一开始加载一定的资源
    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true; 
            GetEventSystemResource();
        }
    }

    private static GameObject GetEventSystemResource()
    {
        if (!ResourceDic.ContainsKey(ResourceEventSystem))
        {
            ResourceDic.Add(ResourceEventSystem, (GameObject)Resources.Load(Path.Combine(ResourcePath, ResourceEventSystem)));
        }
        return ResourceDic[ResourceEventSystem];
    }

    public static GameObject GetEventSystem(Transform tfNode = null)
    {
        // Passing true keeps the prefab's world-space placement when it is parented under tfNode;
        // a null tfNode leaves the copy at the scene root.
        return GameObject.Instantiate(GetEventSystemResource(), tfNode, true);
    }
}
