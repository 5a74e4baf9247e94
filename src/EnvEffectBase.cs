/*
 * Removes an effect through EnvSection.PropRecycle one second after it becomes visible, as long as
 * AutoRelease is set; otherwise it stays until something else recycles it.
 */
using UnityEngine;


public class EnvEffectBase : EnvItemBase
{
    public bool AutoRelease = true;

    private bool _beginFlag = false;
    private float _curTime;

    private float MaxTime = 1f;
    public override void InitIt()
    {
        base.InitIt();
        _beginFlag = false;
        _curTime = 0f;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginFlag = true;
        _curTime = 0f;
    }

    public override void Update()
    {
        base.Update();

        if (_beginFlag)
        {
            if (AutoRelease)
            {
                _curTime += Time.deltaTime;
                // MaxTime is private and fixed at 1 second.
                if (_curTime >= MaxTime)
                {
                    EnvSection.PropRecycle(gameObject);
                }
            }
        }
  
    }
}
