/*
 * Animated obstacle whose settings come from the EnvAssistResource.ObstacleActivityDistanceId
 * table, keyed by BaseData. The table values override InitDistance and set how TargetSpeed maps to
 * animator speed. When the obstacle becomes visible, the animator speed is fixed once from the
 * current target speed. Like EnvObstacleActivity, it then fires "Action" a single time once the
 * target is within ActivityDistance.
 */
using System.Globalization;
using UnityEngine;
using UGUI;

public class EnvObstacleActivitySpeed : EnvObstacle
{
    public bool UseAnimation = false;
    public Animator ActivityAni;

    private bool _checkUseAnimation;
    private int _activityAniState;
    private float _rate;
    private float _minTargetSpeed;
    private float _minSpeed;
    private float _maxSpeed;
    private float _curSpeed;
    public float ActivityDistance = 100f;
    private bool _beginFlag = false;

    private float _distanceFromTarget;

    public override void InitIt()
    {
        base.InitIt();

        _beginFlag = false;
        // base.InitIt runs first, so BaseData may already have been replaced by DefaultData; a key
        // missing from the table makes the indexer throw.
        EnvObstacleActivityDistanceIDData tActivityData = EnvAssistResource.ObstacleActivityDistanceId[BaseData];
        // Parsing with the invariant culture reads "." as the decimal separator on every locale,
        // and malformed text throws. Overriding InitDistance here changes when the base Update
        // calls VisibleBegine.
        InitDistance = float.Parse(tActivityData.InitDistance, CultureInfo.InvariantCulture);
        _rate = float.Parse(tActivityData.Rate, CultureInfo.InvariantCulture);
        _minTargetSpeed = float.Parse(tActivityData.MinTargetSpeed, CultureInfo.InvariantCulture);
        _minSpeed = float.Parse(tActivityData.MinSpeed, CultureInfo.InvariantCulture);
        _maxSpeed = float.Parse(tActivityData.MaxSpeed, CultureInfo.InvariantCulture);

        if (ActivityAni == null)
        {
            _checkUseAnimation = false;
        }
        else
        {
            _checkUseAnimation = true;
            _activityAniState =(int) EnvObstacleAniState.Idle;
            ActivityAni.SetTrigger("Idle");
        }
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginFlag = true;
        if (_checkUseAnimation)
        {
            // Speed above the threshold is scaled by _rate and clamped: TargetSpeed 30,
            // MinTargetSpeed 10 and Rate 0.05 give 1.0, which stays 1.0 within [0.5, 2]. Speeds
            // below the threshold go negative and clamp to _minSpeed, and the minimum is tested
            // first, so it wins if it exceeds the maximum.
            float tAniSpeed =(TargetSpeed-_minTargetSpeed)* _rate;
            if (tAniSpeed<= _minSpeed)
            {
                ActivityAni.speed = _minSpeed;
            }
            else if (tAniSpeed >= _maxSpeed)
            {
                ActivityAni.speed = _maxSpeed;
            }
            else
            {
                ActivityAni.speed = tAniSpeed;
            }
        }
    }


    public override void Update()
    {
        base.Update();
        if (_beginFlag && UseAnimation && _checkUseAnimation && _activityAniState == (int)EnvObstacleAniState.Idle)
        {
            _distanceFromTarget = Vector3.Distance(transform.position,TargetPos);
            if (_distanceFromTarget < ActivityDistance && _activityAniState != (int)EnvObstacleAniState.Activity)
            {
                _activityAniState = (int)EnvObstacleAniState.Activity;
                ActivityAni.SetTrigger("Action");
            }
        }
    }
}
