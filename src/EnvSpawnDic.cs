using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of effects by EnvWorldAssistObj id. A spawned effect is named as its id; DespawnEffect
/// deactivates it and keeps it for the next SpawnEffect of that id.
/// </summary>
public class EnvSpawnDic
{
    private static EnvSpawnDic _effectInstance = null;

    // A failed load is cached as null too.
    private readonly Dictionary<string, GameObject> _resourceDic = new Dictionary<string, GameObject>();
    private readonly Dictionary<string, List<GameObject>> _poolDic = new Dictionary<string, List<GameObject>>();

    public static EnvSpawnDic GetEffectInstance()
    {
        if (_effectInstance == null)
        {
            _effectInstance = new EnvSpawnDic();
        }
        return _effectInstance;
    }

    /// <summary>
    /// Shows effect id at pos, reusing a pooled one when there is one. The id must be a key in
    /// EnvWorldAssistObj.
    /// </summary>
    public void SpawnEffect(string id, Vector3 pos)
    {
        GameObject go;
        if (_poolDic.ContainsKey(id) && _poolDic[id].Count > 0)
        {
            List<GameObject> pool = _poolDic[id];
            go = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        else
        {
            go = Object.Instantiate(GetEffectResource(id), null, true);
            go.name = id;
        }

        go.transform.position = pos;
        go.SetActive(true);
    }

    public void DespawnEffect(GameObject go)
    {
        go.SetActive(false);
        if (!_poolDic.ContainsKey(go.name))
        {
            _poolDic.Add(go.name, new List<GameObject>());
        }
        _poolDic[go.name].Add(go);
    }

    private GameObject GetEffectResource(string id)
    {
        if (!_resourceDic.ContainsKey(id))
        {
            _resourceDic.Add(id, (GameObject)Resources.Load(EnvWorldAssistResource.WorldAssistObj[id].Path));
        }
        return _resourceDic[id];
    }
}
