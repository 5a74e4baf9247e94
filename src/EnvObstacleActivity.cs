/*
 * Obstacle that, once visible, plays its "Action" animation a single time when the target comes
 * within ActivityDistance. An obstacle with no ActivityAni never animates.
 */
using UnityEngine;

public class EnvObstacleActivity : EnvObstacle
{
    public bool UseAnimation = false;
    public Animator ActivityAni;

    private bool _checkUseAnimation;
    private int _activityAniState;

    public float ActivityDistance = 100f;
    private bool _beginFlag = false;

    private float _distanceFromTarget;
    public override void InitIt()
    {
        base.InitIt();

        _beginFlag = false;
        // The animation state is reset to Idle only when an animator is assigned.
        if (ActivityAni == null )
        {
            _checkUseAnimation = false;
        }
        else
        {
            _checkUseAnimation = true;
            _activityAniState = (int)EnvObstacleAniState.Idle;
            ActivityAni.SetTrigger("Idle");
        }
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginFlag = true;
    }


    public override void Update()
    {
        base.Update();
        // Distance is polled only while in Idle, so after the switch to Activity the check stops
        // until the next InitIt.
        if (_beginFlag && UseAnimation && _checkUseAnimation && _activityAniState == (int)EnvObstacleAniState.Idle)
        {
            _distanceFromTarget = Vector3.Distance(transform.position, TargetPos);
            if (_distanceFromTarget < ActivityDistance && _activityAniState != (int)EnvObstacleAniState.Activity)
            {
                _activityAniState = (int)EnvObstacleAniState.Activity;
                ActivityAni.SetTrigger("Action");
            }
        }
    }
}
