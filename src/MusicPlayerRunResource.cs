/*
 * Loads player prefabs from Resources, caches each one under its path, and makes a fresh
 * unparented copy on every GetPlayer call. Init only sets a flag and loads nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayerRunResource {
    static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    static bool _initFlag = false;
    
    public static void Init() {
        if (_initFlag) {
            return;
        }
        _initFlag = true;
    }

    public static GameObject GetPlayerResource(string name) {
        if (!ResourceDic.ContainsKey(name)) {
            // If a path fails to load, null is cached and later calls for that path get the same
            // null.
            ResourceDic.Add(name, (GameObject)Resources.Load(name));
        }
        return ResourceDic[name];
    }

    public static MusicPlayerRunController GetPlayer(string name) {
        // With a null parent and worldPositionStays true, the copy goes to the scene root at the
        // prefab's own position.
        var obj = Object.Instantiate(GetPlayerResource(name), null, true);
        return obj.GetComponent<MusicPlayerRunController>();
    }
}
