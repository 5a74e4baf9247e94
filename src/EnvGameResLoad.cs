/*
 * Looks up a Resources path through the EnvGameResLoadResource cache and returns the sprite of a
 * GameSpriteHolder asset. It returns null for an empty path, a missing or other-typed asset, or a
 * holder with no sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvGameResLoad
{
    public static Sprite GetSprite(string path)
    {
        // The guard also keeps a null path away from the cache's dictionary lookup, which would
        // throw on a null key.
        if (!string.IsNullOrEmpty(path))
        {
            var resource = EnvGameResLoadResource.GetResource(path);

            if (null != resource)
            {
                GameSpriteHolder resHolder = resource as GameSpriteHolder;
                if (null != resHolder && null != resHolder.pSprite)
                {
                    return resHolder.pSprite;
                }
            }
        }

        return null;
    }
}
