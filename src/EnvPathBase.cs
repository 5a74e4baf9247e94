using PathCreation;
using UnityEngine;

/// <summary>
/// 路线基础
/// </summary>
public class EnvPathBase : EnvItemBase
{
    /// <summary>
    /// Path asset that derived path objects follow.
    /// </summary>
    public PathCreator pathCreator;
}
