using UnityEngine;

/// <summary>
/// Asset that carries one material, loaded by path through ShaderMaterialResLoad.
/// </summary>
public class GameMaterialHolder : ScriptableObject
{
    public Material pMaterial;
}
