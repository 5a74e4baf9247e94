/*
 * Animates a prop with optional behaviours. InitIt enables each behaviour only when its transform
 * or animator is assigned and its settings allow it. Update runs the enabled behaviours every
 * frame once VisibleBegine has set _beginFlag, and each one needs both its public Use flag and the
 * private check flag. Suction, scaling and the double door react to bits 1, 3 and 9 of
 * TargetState, while rotation and floating run on their own.
 */
using UnityEngine;

/// <summary>
/// 复合道具(自动触发,触发范围以玩家检测为主)
/// </summary>
public class EnvPropComplex : EnvPropBase
{
    public bool UseSuck; // 使用吸引
    public int SuckDistance = 20; // 吸引距离
    public int SuckMulSpeed = 50; // 吸引倍速
    public bool UseAutoSuck; // 自动吸引(放到地图上立即开始吸引)
    public Vector3 SuckOffsetPos = Vector3.zero; // 吸引偏移
    private bool _checkUseSuck;
    private int _suckState; // 0 未触发吸引  1 已触发吸引

    public bool UseRotate; // 使用旋转
    public bool UseRotateFloat;
    public Vector3 RotateV3 = Vector3.zero; // 旋转特征值(RateV3 和 MaxRotateValue 二选一即可)
    public float RotateStrength = 1; // 旋转强度(UseRotateFloat true有效[旋转浮动设置变速效果])
    public float MaxRotateValue; // 最大旋转值(旋转特征值 和 最大旋转值 互斥(二选一即可))
    public Transform RotateTransform;
    private bool _checkUseRotate;
    private int _rotateDirection; // 旋转方向

    public bool UseScale; // 使用缩放
    public float MaxScaleValue = 1; // 最大缩放值(从1-MaxScaleValue)
    public float MaxScaleTime = 0.1f; // 最大时间(从1-MaxScaleValue所需的时间)
    public Transform ScaleTransform;
    private float _curScaleTime; // 当前缩放时间
    private float _curScaleValue; // 当前缩放值
    private bool _checkUseScale;

    public bool UseFloat; // 使用浮动
    public float MaxFloatValue;
    public float FloatStrength = 1;
    public Transform FloatTransform;
    private bool _checkUseFloat;
    private int _floatDirection; // 浮动方向

    public bool UseDouble; // 使用双开门
    public Animator DoubleAni;
    private bool _checkUseDouble;
    private int _doubleAniState; // 0 初始状态 1 已触发动图 2 关闭

    private bool _beginFlag;
    private float _distanceFromTarget;
    private Vector3 _directionFromTarget;

    public override void InitIt()
    {
        base.InitIt();

        _beginFlag = false;

        // 检测吸引
        if (!UseSuck)
        {
            _checkUseSuck = false;
        }
        else
        {
            _checkUseSuck = true;
            _suckState = 0;
        }

        // 检测旋转
        if (RotateTransform == null || (RotateV3.Equals(Vector3.zero) && MaxRotateValue <= 0))
        {
            _checkUseRotate = false;
        }
        else
        {
            _checkUseRotate = true;
            _rotateDirection = 1;
            // Resets the rotated child so the swing range is measured from zero.
            RotateTransform.localEulerAngles = Vector3.zero;
        }

        // 检测缩放
        if (ScaleTransform == null || MaxScaleValue <= 1)
        {
            _checkUseScale = false;
        }
        else
        {
            _checkUseScale = true;
            _curScaleTime = 0;
            _curScaleValue = 1;
            ScaleTransform.localScale = Vector3.one * _curScaleValue;
        }

        // 检测浮动
        if (FloatTransform == null)
        {
            _checkUseFloat = false;
        }
        else
        {
            _checkUseFloat = true;
            _floatDirection = 1;
            // Resets the floating child so it bobs around its local origin.
            FloatTransform.localPosition = Vector3.zero;
        }

        // 检测动画
        if (DoubleAni == null)
        {
            _checkUseDouble = false;
        }
        else
        {
            _checkUseDouble = true;
            _doubleAniState = 0;
            // The door starts from Idle with state 0.
            DoubleAni.SetTrigger("Idle");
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

        if (_beginFlag)
        {
            if (UseSuck && _checkUseSuck)
            {
                if (_suckState == 0)
                {
                    // Suction starts when bit 1 of TargetState is set and the target is within
                    // SuckDistance, or at once with UseAutoSuck; EnvSection.IndependentProp is
                    // called a single time when it starts.
                    if (((TargetState >> 1) & 1) == 1 || UseAutoSuck)
                    {
                        _distanceFromTarget = Vector3.Distance(transform.position, TargetPos);
                        if ((_distanceFromTarget < SuckDistance) || UseAutoSuck)
                        {
                            _suckState = 1;
                            EnvSection.IndependentProp(gameObject);
                        }
                    }
                }
                else
                {
                    // Each frame the prop moves toward TargetPos minus SuckOffsetPos at
                    // SuckMulSpeed times TargetSpeed; for example, 50 times 2 gives 100 units per
                    // second.
                    _directionFromTarget = (TargetPos - transform.position - SuckOffsetPos).normalized;
                    transform.position +=
                        _directionFromTarget * SuckMulSpeed * TargetSpeed * Time.deltaTime;
                }
            }

            if (UseRotate && _checkUseRotate)
            {
                if (UseRotateFloat)
                {
                    // Euler y runs from 0 to 360, so values under 180 are positive turns and
                    // values over 180 are negative. With MaxRotateValue 30, the child turns back
                    // past 30 and forward again below 330 (that is, -30), at RotateStrength
                    // degrees per second.
                    var curY = RotateTransform.localEulerAngles.y;
                    if (curY < 180 && curY > MaxRotateValue)
                    {
                        _rotateDirection = -1;
                    }
                    else if (curY > 180 && curY < 360 - MaxRotateValue) //旋转角度
                    {
                        _rotateDirection = 1;
                    }

                    RotateTransform.localEulerAngles +=
                        Vector3.up * _rotateDirection * RotateStrength * Time.deltaTime;
                }
                else
                {
                    // Continuous spin at RotateV3 degrees per second on each axis.
                    RotateTransform.localEulerAngles += RotateV3 * Time.deltaTime;
                }
            }

            if (UseScale && _checkUseScale)
            {
                if (((TargetState >> 3) & 1) == 1)
                {
                    if (_curScaleValue <= MaxScaleValue)
                    {
                        _curScaleTime += Time.deltaTime;
                        // Lerp clamps its factor at 1, so the scale settles at MaxScaleValue; for
                        // example, with a maximum of 2 and a time of 0.1 s, the scale is 1.5 after
                        // 0.05 s.
                        _curScaleValue = Mathf.Lerp(1, MaxScaleValue, _curScaleTime / MaxScaleTime);
                        ScaleTransform.localScale = Vector3.one * _curScaleValue;
                    }
                }
                else
                {
                    // When bit 3 clears, the scale snaps straight back to 1 and the timer
                    // restarts.
                    if (_curScaleValue >= 1)
                    {
                        _curScaleTime = 0;
                        _curScaleValue = 1;
                        ScaleTransform.localScale = Vector3.one * _curScaleValue;
                    }
                }
            }

            if (UseFloat && _checkUseFloat) // 浮动
            {
                var curY = FloatTransform.localPosition.y;
                // Bounces between +MaxFloatValue and -MaxFloatValue on local y at FloatStrength
                // units per second.
                if (curY > MaxFloatValue)
                {
                    _floatDirection = -1;
                }
                else if (curY < -MaxFloatValue)
                {
                    _floatDirection = 1;
                }

                FloatTransform.localPosition += Vector3.up * _floatDirection * FloatStrength * Time.deltaTime;
            }

            if (UseDouble && _checkUseDouble) // 门
            {
                // Action plays once when bit 9 is set and Resume plays once when it clears after
                // opening; state 2 lets a later set play Action again.
                if (((TargetState >> 9) & 1) == 1)
                {
                    if (_doubleAniState != 1)
                    {
                        _doubleAniState = 1;
                        DoubleAni.SetTrigger("Action");
                    }
                }
                else
                {
                    if (_doubleAniState == 1)
                    {
                        _doubleAniState = 2;
                        DoubleAni.SetTrigger("Resume");
                    }
                }
            }
        }
    }
}
