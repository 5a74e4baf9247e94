/*
 * Moves a bullet group in a straight line at a power-scaled speed while spinning RotationTf. On
 * InitIt, when exactly two hook points are set, it creates a "9912" prop at each hook point and
 * records the hook transforms. On release or range clearing, it recycles the prop still sitting
 * under each hook.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvBulletGroup : EnvItemBase
{
    private Vector3 _moveDirection;
    private Vector3 _positionV3;

    private bool _beginFlag = false;

    public float Speed = 20f;
    public Transform RotationTf;
    public Vector3 RotV3 = new Vector3(0f, 0f, 5f);
    private float _curSpeed;
    public Animator _ani;
    public List<Transform> HookPointList;
    private bool UseHook = true;
    /// <summary>
    /// Filled only when HookPointList has exactly two entries, and cleared on every InitIt so reuse
    /// does not add duplicate keys.
    /// </summary>
    private Dictionary<int, Transform> _hookPointDic = new Dictionary<int, Transform>();
    public override void InitIt()
    {
        base.InitIt();
        _beginFlag = false;
        _moveDirection = transform.forward;
        _positionV3 = transform.localPosition ;
        // Same power scaling as the bullets: at half power, Speed 20 becomes 30.
        _curSpeed = Speed * (1f + 1f * UICtlShareData.GetInstance().curPower / UICtlShareData.GetInstance().MaxPower);
        RotationTf.localEulerAngles = Vector3.zero;

        _hookPointDic.Clear();
        if (HookPointList.Count== 2)
        {
            Transform leftHook = EnvSection.CreateProp("9912", "0", HookPointList[0].position, Vector3.zero, Vector3.one);
            leftHook.transform.SetParent(HookPointList[0]);
            leftHook.transform.localPosition = Vector3.zero;
            _hookPointDic.Add(0, HookPointList[0]);

            Transform rightHook = EnvSection.CreateProp("9912", "0", HookPointList[1].position, Vector3.zero, Vector3.one);
            rightHook.transform.SetParent(HookPointList[1]);
            rightHook.transform.localPosition = Vector3.zero;
            _hookPointDic.Add(1, HookPointList[1]);
        }
        _ani.SetTrigger("Idle");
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
            // Moves at the power-scaled speed along the direction captured in InitIt.
            transform.position += _moveDirection * Time.deltaTime * _curSpeed;
            // Adds RotV3 degrees per second to the local Euler angles, so the default spins 5
            // degrees per second about z.
            RotationTf.localEulerAngles = RotationTf.localEulerAngles + RotV3 * Time.deltaTime;
        }
    }

    public override void ReleaseIt()
    {
        base.ReleaseIt();

        foreach (var p in _hookPointDic)
        {
            // A hook is recycled only when it has exactly one child; hooks with none or several
            // children are left alone.
            if (p.Value.childCount==1)
            {
                EnvSection.PropRecycle(p.Value.GetChild(0).gameObject);
            }
        }
    }

    public override void RangeClearingIt()
    {
        base.RangeClearingIt();
        foreach (var p in _hookPointDic)
        {
            if (p.Value.childCount == 1)
            {
                EnvSection.PropRecycle(p.Value.GetChild(0).gameObject);
            }
        }
    }

}
