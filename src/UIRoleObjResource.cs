/*
 * Instantiates role prefabs under a given node and returns their UIRoleCtl. Each path is loaded
 * once through Resources.Load and cached by path. The instance is reset to the node's local
 * origin, with unit scale and no rotation. InitResource only sets a flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoleObjResource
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

    public static UIRoleCtl GetRoleObj(Transform tfNode, string path)
    {
        // worldPositionStays is true, so the instance keeps its world pose until the next lines
        // reset it locally.
        GameObject roleObj = GameObject.Instantiate(GetResource(path), tfNode, true);
        roleObj.transform.localPosition = Vector3.zero;
        roleObj.transform.localScale = Vector3.one;
        roleObj.transform.localEulerAngles = Vector3.zero;

        return roleObj.GetComponent<UIRoleCtl>();
    }
}
