using UnityEngine;

/// <summary>
/// Asset that carries one sprite, loaded by path through EnvGameResLoad.
/// </summary>
public class GameSpriteHolder : ScriptableObject
{
    public Sprite pSprite;
}
