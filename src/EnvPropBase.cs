/*
 * Collecting a one-time prop returns it to the pool right after the base handling.
 */
using UnityEngine;

/// <summary>
/// 道具基础
/// </summary>
public class EnvPropBase : EnvItemBase
{
    public override void GetIt()
    {
        base.GetIt();
        if (UseOneTime)
        {
            EnvSection.PropRecycle(gameObject);
        }
    }
}
