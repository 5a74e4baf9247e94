/*
 * Loads a ScriptableObject from Resources and returns its material when it is a
 * GameMaterialHolder. An empty path, a missing asset, another asset type or an unset material
 * gives null.
 */
using UnityEngine;

public class ShaderMaterialResLoad
{
    public static Material GetMaterial(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            ScriptableObject objRes = Resources.Load<ScriptableObject>(path);
            if (null != objRes)
            {
                GameMaterialHolder holder = objRes as GameMaterialHolder;
                if (null != holder && holder.pMaterial != null)
                {
                    return holder.pMaterial;
                }
            }
        }
        return null;
    }
}
