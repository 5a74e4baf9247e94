/*
 * Creates Communication UI objects from one prefab under Resources. The prefab is loaded on first
 * use and kept in a static dictionary, so later calls reuse it. Init only sets a flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnvComResource
{
    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();

    private static readonly string ResourcePath = "Prefabs/UI/UICommunication/Communication";
    private static readonly string ResourceName = "Communication";

    private static bool _initFlag = false;

    public static void Init()
    {
        if (!_initFlag)
        {
            _initFlag = true;
        }
    }
    private static GameObject GetComResource()
    {
        if (!ResourceDic.ContainsKey(ResourceName))
        {
            ResourceDic.Add(ResourceName, (GameObject) (Resources.Load(ResourcePath)));
        }

        return ResourceDic[ResourceName];
    }

    public static Communication GetCom(Transform tfNode = null)
    {
        GameObject obj;
        // Each call makes a new instance. Passing true keeps world placement while parenting, and
        // the next lines then override it with zero local offset, zero rotation and unit scale.
        obj = Object.Instantiate(GetComResource(), tfNode, true);
        obj.transform.name = ResourceName;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        Object.DontDestroyOnLoad(obj);
        return obj.GetComponent<Communication>();
    }
}
