/*
 * A pillar prop whose optional effect object is hidden on InitIt and shown by SetEffectState;
 * without EffectTf, both methods do nothing.
 */
using UnityEngine;

/// <summary>
/// 颜色栏支柱
/// </summary>
public class EnvPropES_colourbar : EnvPropBase
{
    public Transform EffectTf;
    
    public override void InitIt()
    {
        base.InitIt();
        if (EffectTf != null)
        {
            EffectTf.gameObject.SetActive(false);
        }
    }

    public void SetEffectState()
    {
        if (EffectTf != null)
        {
            EffectTf.gameObject.SetActive(true);
        }
    }
}
