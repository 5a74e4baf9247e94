/*
 * Moves this link prop from its spot A toward a LinkBDoor ahead of it along a cubic Bezier arc
 * once it is collected. VisibleBegine records A and searches for the door B. GetIt, on its first
 * call only, builds four points relative to A, creates the prop PointId at A as the curve's frame,
 * and sets the flight time from the target's speed. Update then advances _progress, places and
 * orients the object along the curve, and recycles it at the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnvPropLinkA : EnvItemBase
{
    public float DetectionDistance = 150;
    public float RelativelySpeedMul = 1.8f;
    private Vector3 _linkAPos;
    private Vector3 _linkBPos;
    public string PointId = "2026";
    private float _maxLinkTime;
    private readonly List<Vector3> _points = new List<Vector3>();

    private bool _getFlag;
    //贝塞尔曲线――――――――――――――――――――――――――――――――――

    private const int PointsSplitCount = 5;
    private const float PointsHeight = 4;
    private Transform _pointA;
    private float _progress;

    public override void InitIt()
    {
        base.InitIt();
        _linkBPos = Vector3.zero;
        _points.Clear();
        _progress = 0;
        _getFlag = false;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _linkAPos = transform.position;
        // Searches layer 12 within DetectionDistance for triggers whose parent node is a
        // LinkBDoor.
        var colliders = Physics.OverlapSphere(transform.position, DetectionDistance, 1 << 12);
        for (var i = 0; i < colliders.Length; i++)
        {
            var obstacleTrigger = colliders[i].transform.GetComponent<EnvObstacleTrigger>();
            if (obstacleTrigger != null && obstacleTrigger.TriggerParent)
            {
                var nodeBase = obstacleTrigger.TriggerParent.GetComponent<EnvNodeBase>();
                if (nodeBase != null && nodeBase.PropType == EnvPropType.LinkBDoor)
                {
                    var doorPos = nodeBase.transform.position;
                    // Only a door with a larger world z than A counts, and the first such door in
                    // the overlap results is taken.
                    if (doorPos.z > transform.position.z)
                    {
                        _linkBPos = doorPos;
                        break;
                    }
                }
            }
        }
    }

    public override void GetIt()
    {
        base.GetIt();

        if (!_getFlag)
        {
            // A zero position means no door was found, so B defaults to 150 units forward of the
            // current position.
            if (_linkBPos == Vector3.zero)
            {
                _linkBPos = transform.position + Vector3.forward * 150f;
            }

            // Each inner control point sits one fifth of the span in from its end and is raised by
            // 4. For example, with A at (0,0,0) and B at (0,0,100), d is (0,0,20) and the controls
            // are (0,4,20) and (0,4,80).
            var d = (_linkBPos - _linkAPos) / PointsSplitCount;

            var pointAv3 = _linkAPos + d;
            pointAv3.y += PointsHeight;
            var pointBv3 = _linkBPos - d;
            pointBv3.y += PointsHeight;

            // The points are stored relative to A and mapped back to world space through _pointA,
            // which is created at A.
            _points.Add(_linkAPos - _linkAPos);
            _points.Add(pointAv3 - _linkAPos);
            _points.Add(pointBv3 - _linkAPos);
            _points.Add(_linkBPos - _linkAPos);

            _pointA = EnvSection.CreateProp(PointId, _linkAPos);

            // The flight time is the straight distance over 1.8 times TargetSpeed; for example,
            // 100 units at TargetSpeed 10 take about 5.56 s.
            _maxLinkTime = Vector3.Distance(_linkAPos, _linkBPos) / (TargetSpeed * RelativelySpeedMul);

            _getFlag = true;
        }
    }

    public static class LinkCurve
    {
        /// <summary>
        /// The standard cubic Bezier blend of the four control points, with t clamped to 0..1.
        /// </summary>
        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            var oneMinusT = 1f - t;
            return
                oneMinusT * oneMinusT * oneMinusT * p0 +
                3f * oneMinusT * oneMinusT * t * p1 +
                3f * oneMinusT * t * t * p2 +
                t * t * t * p3;
        }

        /// <summary>
        /// The first derivative of that curve, giving the tangent at t.
        /// </summary>
        public static Vector3 GetFirstD(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            var oneMinusT = 1f - t;
            return
                3f * oneMinusT * oneMinusT * (p1 - p0) +
                6f * oneMinusT * t * (p2 - p1) +
                3f * t * t * (p3 - p2);
        }
    }

    /// <summary>
    /// Every three further points add one curve, so the four points built in GetIt form a single
    /// curve.
    /// </summary>
    private int CurveCount => (_points.Count - 1) / 3;

    private Vector3 GetPoint(float t)
    {
        int i;
        // At the end, the last four points are used at t = 1 so the index cannot run past the
        // list.
        if (t >= 1f)
        {
            t = 1f;
            i = _points.Count - 4;
        }
        else
        {
            // t is scaled by the curve count; the whole part picks the curve and the fraction is
            // the local t. For example, with two curves, 0.75 becomes 1.5, which selects curve 1
            // (start index 3) at local t 0.5.
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }

        return _pointA.TransformPoint(LinkCurve.GetPoint(_points[i], _points[i + 1], _points[i + 2], _points[i + 3], t));
    }

    private Vector3 GetVelocity(float t)
    {
        int i;
        if (t >= 1f)
        {
            t = 1f;
            i = _points.Count - 4;
        }
        else
        {
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }

        // The derivative is a direction, so only _pointA's rotation applies to it.
        return _pointA.TransformDirection(LinkCurve.GetFirstD(_points[i], _points[i + 1], _points[i + 2], _points[i + 3], t));
    }

    private Vector3 GetDirection(float t)
    {
        return GetVelocity(t).normalized;
    }

    //======================End======================
    public override void Update()
    {
        base.Update();
        if (_getFlag)
        {
            // Progress grows by the frame's share of the flight time, and the object is recycled
            // when it reaches 1.
            _progress += Time.deltaTime / _maxLinkTime;
            if (_progress >= 1f)
            {
                EnvSection.PropRecycle(gameObject);
            }
            else
            {
                var point = GetPoint(_progress);
                transform.localPosition = point;
                // Faces along the curve's tangent at the current progress.
                transform.LookAt(point + GetDirection(_progress));
            }
        }
    }
}
