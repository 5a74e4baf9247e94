/*
 * Static caches for audio assets loaded through Resources: clips under the "Audio" folder keyed by
 * name, and one prefab at a fixed path that is instantiated once and reused. Init only sets a
 * flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AudioResource
{
    /// <summary>
    /// A failed load is stored as null, so later lookups of that name return null without loading
    /// again.
    /// </summary>
    private static readonly Dictionary<string, AudioClip> ResourceDic = new Dictionary<string, AudioClip>();
    private static readonly string ResourcePath = "Audio";

    private static GameObject ResourceAudioPrefab = null;

    private static UnityEngine.Object ResourceAudioPrefabObj = null;
    private static readonly string ResourceAudioPrefabPath = "Prefabs/AudioManager/AudioManager";
    private static bool _initFlag = false;

    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
        }
    }

    public static AudioClip GetAudioResource(string name)
    {
        if (!ResourceDic.ContainsKey(name))
        {
            AudioClip clip = Resources.Load<AudioClip>(Path.Combine(ResourcePath, name));
            ResourceDic.Add(name, clip);
        }
        return ResourceDic[name];
    }

    private static UnityEngine.Object GetAudioPrefabResource()
    {
        if (ResourceAudioPrefabObj == null)
        {
            ResourceAudioPrefabObj = Resources.Load(ResourceAudioPrefabPath);
        }
        return ResourceAudioPrefabObj;
    }

    public static GameObject GetAudioPrefab(Transform tfNode = null)
    {
        if (ResourceAudioPrefab == null)
        {
            // tfNode only matters on the first call; after that the existing instance is returned
            // whatever parent is passed.
            ResourceAudioPrefab = GameObject.Instantiate(GetAudioPrefabResource(), tfNode,true) as GameObject;
        }
        return ResourceAudioPrefab;
    }
}
