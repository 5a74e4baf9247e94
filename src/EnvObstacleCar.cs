/*
 * Drives an obstacle car. InitIt reads speed and distance settings from EnvAssistResource.CarId by
 * BaseData and hides the head collider and the distance object. VisibleBegine decides which
 * per-frame behaviours are live and hooks nearby gold coins onto the car. Update runs those
 * behaviours only after VisibleBegine has set _beginFlag. The car moves backwards along its local
 * z at _curSpeed while the waypoint code steers _curQuaternion toward successive points of the
 * nearest route passed to SetWaypointList. ReleaseIt and RangeClearingIt both recycle the coins
 * recorded in _hookPointDic during VisibleBegine.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EnvObstacleCar : EnvObstacle
{
    /// <summary>
    /// When set, VisibleBegine recomputes the speed so the car covers _fixedLocalDis in the time
    /// the target needs to cover _fixedTargetDis.
    /// </summary>
    private bool _useFixedDistance;//使用固定移动距离
    private float _fixedTargetDis;//目标距离
    private float _fixedLocalDis;//本身距离
    private float _curSpeed; // 当前速度
    public Transform HeaderCollider; // 汽车头部碰撞体

    private bool _checkUseMove;

    public float DistanceTrigger; // 距离触发

    public Transform DistanceObj; // 距离触发对象

    private bool _checkUseDistanceTrigger; // 使用距离触发
    private int _distanceTriggerState; // 0 未触发 1 已触发

    private bool UseGround = false; // 使用接地
    private float YGroundOff; // 接地[Unity Editor 手填]
    private bool _checkUseGround; // 使用接地
    private int _checkGroundState; // 0 未接地 1 已接地
    private const float CheckGroundDistance = 10f;

    public List<Transform> HookPointList;
    private const float HookDistance = 1f;

    /// <summary>
    /// Maps a hook point index to its transform for each point that received a coin; filled in
    /// VisibleBegine and read on release.
    /// </summary>
    private Dictionary<int, Transform> _hookPointDic = new Dictionary<int, Transform>();

    /// <summary>
    /// Update does nothing until VisibleBegine sets this; InitIt clears it again.
    /// </summary>
    private bool _beginFlag;
    private float _distanceFromTarget;

    // Waypoint路点
    private bool UseMove = true;
    private bool UseDistanceTrigger = true;
    private bool UseHook = true;
    private List<PointClass> _waypointList; // 路点列表

    // 路点
    private int _curPointId; // 当前路点Id
    private float _curPointTime; // 路点时间
    private List<Vector3> _pointPosList; // 路点位置列表
    private Vector3 _pointPosition; // 路点位置
    private Quaternion _pointQuat; // 路点四元数
    private int _pointCount; // 路点数量
    private float _pointDistance; // 路点距离
    private Quaternion _curQuaternion; // 当前路点四元数
    private bool _usePointPath; // 使用路点路线
    private float _pointTime; // 路点时间

    public override void InitIt()
    {
        base.InitIt();

        _beginFlag = false;

        var data = EnvAssistResource.CarId[BaseData];
        // Parsed with the invariant culture so '.' is read as the decimal separator whatever the
        // system locale.
        _curSpeed = float.Parse(data.Speed, CultureInfo.InvariantCulture);
        InitDistance = float.Parse(data.InitDistance, CultureInfo.InvariantCulture);
        // Only the value 1 turns fixed distance on; any other integer leaves it off.
        _useFixedDistance = int.Parse(data.UseFixedDis) == 1;
        _fixedTargetDis = float.Parse(data.FixedTargetDis, CultureInfo.InvariantCulture);
        _fixedLocalDis = float.Parse(data.FixedLocalDis, CultureInfo.InvariantCulture);

        if (HeaderCollider != null)
        {
            HeaderCollider.gameObject.SetActive(false); //默认不启用
        }

        if (DistanceObj != null)
        {
            DistanceObj.gameObject.SetActive(false); //默认不启用
        }
        
        // Starts with no route, and the heading is seeded from the current local rotation, so a
        // car that never gets a waypoint list keeps that facing.
        WaypointInit(transform.localRotation);
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        
        // Cleared first so a reused car does not meet a duplicate key in the Add below.
        _hookPointDic.Clear();

        // A speed of magnitude 1 or less counts as stationary: there is no movement and the head
        // collider stays off.
        if (UseMove && Mathf.Abs(_curSpeed) > 1)
        {
            if (_useFixedDistance)
            {
                // If either distance is under 1 in magnitude, movement is disabled rather than
                // computing a speed from a near-zero ratio.
                if (Mathf.Abs(_fixedTargetDis) < 1 || Mathf.Abs(_fixedLocalDis) < 1)
                {
                    _checkUseMove = false;
                }
                else
                {
                    _checkUseMove = true;
                    // The speed is the local distance divided by the target's travel time. For
                    // example, a target distance of 100 at TargetSpeed 20 takes 5 s, so a local
                    // distance of 50 gives speed 10.
                    _curSpeed = _fixedLocalDis / (_fixedTargetDis / TargetSpeed);
                }
            }
            else
            {
                _checkUseMove = true;
            }

            if (HeaderCollider != null)
            {
                HeaderCollider.gameObject.SetActive(true);
            }
        }
        else
        {
            _checkUseMove = false;
            if (HeaderCollider != null)
            {
                HeaderCollider.gameObject.SetActive(false);
            }
        }

        // The distance trigger needs both a moving car and a DistanceObj to show.
        if (Mathf.Abs(_curSpeed) > 1 && DistanceObj != null)
        {
            _checkUseDistanceTrigger = true;
            _distanceTriggerState = 0;
        }
        else
        {
            _checkUseDistanceTrigger = false;
        }

        if (UseGround && Mathf.Abs(YGroundOff) > 0.1f)
        {
            _checkUseGround = true;
            _checkGroundState = 0;
        }
        else
        {
            _checkUseGround = false;
        }

        if (UseHook && HookPointList != null)
        {
            for (int i = 0; i < HookPointList.Count; i++)
            {
                if (HookPointList[i] != null)
                {
                    // Looks for triggers on layer 11 within 1 unit of each hook point.
                    var colliders = Physics.OverlapSphere(HookPointList[i].position, HookDistance, 1 << 11);
                    if (colliders.Length > 0)
                    {
                        for (int j = 0; j < colliders.Length; j++)
                        {
                            var propTrigger = colliders[j].transform.GetComponent<EnvPropTrigger>();
                            if (propTrigger != null && propTrigger.TriggerParent != null)
                            {
                                var propNode = propTrigger.TriggerParent.GetComponent<EnvNodeBase>();
                                if (propNode != null && propNode.PropType == EnvPropType.GoldCoin)
                                {
                                    // Reparenting makes the coin ride with the car, and the break
                                    // keeps at most one coin per hook point.
                                    propNode.transform.SetParent(HookPointList[i]); // 把金币挂到汽车上
                                    _hookPointDic.Add(i, HookPointList[i]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        _beginFlag = true;
    }

    public override void Update()
    {
        base.Update();
        if (_beginFlag)
        {
            if (UseMove && _checkUseMove)
            {
                // Translate works in local space by default, so a positive speed moves the car
                // toward its own back.
                transform.Translate(Vector3.back * _curSpeed * Time.deltaTime);

                // The rotation is replaced every frame by the waypoint heading; PointLogic may
                // then change that heading for the next frame.
                transform.rotation = GetQuat();
                PointLogic(_curSpeed);
            }

            if (UseDistanceTrigger && _checkUseDistanceTrigger && _distanceTriggerState == 0)
            {
                // Fires once, when the car comes closer to TargetPos than DistanceTrigger; the
                // state stays 1 until the next VisibleBegine.
                _distanceFromTarget = Vector3.Distance(transform.position, TargetPos);
                if (_distanceFromTarget < DistanceTrigger)
                {
                    _distanceTriggerState = 1;
                    DistanceTriggerAction();
                }
            }

            if (UseGround && _checkUseGround && _checkGroundState == 0)
            {
                // Casts down up to 10 units on layer 10 and snaps the car once to the first hit's
                // transform height plus YGroundOff.
                var hitList = Physics.RaycastAll(transform.position, Vector3.down,
                    CheckGroundDistance, 1 << 10);
                if (hitList.Length > 0)
                {
                    _checkGroundState = 1;
                    Vector3 pos = transform.position;
                    pos.y = hitList[0].transform.position.y + YGroundOff;
                    transform.position = pos;
                }
            }
        }
    }

    public void DistanceTriggerAction()
    {
        DistanceObj.gameObject.SetActive(true);
    }

    public override void ReleaseIt()
    {
        base.ReleaseIt();
        foreach (var kvp in _hookPointDic)
        {
            // Only a hook point with exactly one child is treated as holding a coin to recycle.
            if (kvp.Value.childCount == 1)
            {
                // 可以找到子级
                EnvSection.PropRecycle(kvp.Value.GetChild(0).gameObject);
            }
        }
    }

    public override void RangeClearingIt()
    {
        base.RangeClearingIt();
        foreach (var kvp in _hookPointDic)
        {
            if (kvp.Value.childCount == 1)
            {
                // 可以找到子级
                EnvSection.PropRecycle(kvp.Value.GetChild(0).gameObject);
            }
        }
    }

    // Waypoint路点 ******************************************************************* [Start]
    private void WaypointInit(Quaternion quat)
    {
        _curPointId = 0;
        _curPointTime = 0;
        _pointPosList = new List<Vector3>();
        _pointCount = 0;
        _pointDistance = 0;
        _curQuaternion = quat;
        _usePointPath = false;
    }

    /// <summary>
    /// The route is chosen immediately, using the car's position at the time of this call.
    /// </summary>
    public override void SetWaypointList(List<PointClass> listPointData)
    {
        base.SetWaypointList(listPointData);
        _waypointList = listPointData;
        StartPoint();
    }

    private void StartPoint()
    {
        // An empty list leaves _usePointPath false, so the car keeps its current heading.
        if (_waypointList.Count > 0)
        {
            // 找出距离本身最近点
            var minDistance = 1000f;
            int nearestIndex = 0;
            for (int i = 0; i < _waypointList.Count; i++)
            {
                // Nearness is measured to each route's first position offset by its localPos.
                var dis = Vector3.Distance(_waypointList[i].posList[0] + _waypointList[i].localPos, transform.position);
                if (minDistance > dis)
                {
                    nearestIndex = i;
                    minDistance = dis;
                }
            }

            _curPointId = 0;
            _curPointTime = 0;
            _pointPosList = _waypointList[nearestIndex].posList;
            _pointPosition = _waypointList[nearestIndex].localPos;
            _pointQuat = Quaternion.Euler(_waypointList[nearestIndex].localRot);
            _pointCount = _pointPosList.Count;
            _pointDistance = Vector3.Distance(_pointQuat * _pointPosList[_curPointId] + _pointPosition,
                transform.position);
            // The first heading follows the route's first segment, rotated by the route rotation,
            // so the chosen list must hold at least two positions.
            _curQuaternion = Quaternion.LookRotation(_pointQuat * (_pointPosList[_curPointId + 1] - _pointPosList[_curPointId]));

            _usePointPath = true;
        }
    }

    private void EndPoint()
    {
        // After the last point the car keeps facing along the final segment; this reads the last
        // two positions, so the route needs at least two.
        _curQuaternion = Quaternion.LookRotation(_pointQuat * (_pointPosList[_curPointId - 1] - _pointPosList[_curPointId - 2]));
        _usePointPath = false; // 已走玩最后一个路点
    }

    private void PointLogic(float speed)
    {
        if (_usePointPath)
        {
            // Time to reach the next point is distance over speed, either way along local z; the
            // 0.03 s margin advances slightly early to avoid overshooting.
            _pointTime = _pointDistance / Mathf.Abs(speed);
            // For example, 10 units at speed 5 give 2 s, so the index advances once 1.97 s have
            // built up.
            _curPointTime += Time.deltaTime;
            if (_curPointTime >= _pointTime - 0.03f)
            {
                _curPointTime = 0;
                _curPointId += 1;
                // Reaching the last index ends the route instead of reading past the list.
                if (_curPointId >= _pointCount)
                {
                    EndPoint();
                }
                else
                {
                    // The next leg's length and heading are measured from where the car actually
                    // is, not from the previous point.
                    _pointDistance = Vector3.Distance(_pointQuat * _pointPosList[_curPointId] + _pointPosition,
                        transform.position);
                    _curQuaternion = Quaternion.LookRotation(_pointQuat * _pointPosList[_curPointId] + _pointPosition - transform.position);
                }
            }
        }
    }

    private Quaternion GetQuat()
    {
        return _curQuaternion;
    }

    // Waypoint路点 ******************************************************************* [End]
}
