using UnityEngine;

/// <summary>
/// 物理基础2(全意义不受控制)
/// </summary>
public class EnvPhysics2Base : EnvItemBase
{
    /// <summary>
    /// Hook for a black-hole pull; does nothing unless overridden.
    /// </summary>
    public virtual void BlackHoleIt()
    {

    }
}
