/*
 * A line prop that, once visible, finds a LinkBDoor ahead of it and builds a four-point cubic
 * Bezier from its position to that door, or to 80 units ahead, lifted one unit. Points are
 * relative to the start and mapped to world space through a marker prop spawned there; SetXValue
 * bends them sideways, and Update lays pooled spheres along the curve.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPropLinkALine : EnvItemBase
{
	private float DetectionDistance;

	private Vector3 _linkAPos;
	private Vector3 _linkBPos;
	private bool _getFlag;
	[HideInInspector]
	public List<Vector3> Points;
	private const int PointsSplitCount = 8;
	private Transform _pointA;
	
	private List<GameObject> _listGo;
	private int MaxCount;
	private string PointId;

	private Vector3 _p1;
	private Vector3 _p2;
	private Vector3 _p3;

	private const float XMul = 3;

	private float _xStrength;
	private float _pointV3Value;

	/// <summary>
	/// Starts with a straight four-point line along z so the list holds a valid curve before
	/// VisibleBegine rebuilds it.
	/// </summary>
	public EnvPropLinkALine () : base ()
	{
		DetectionDistance = EnvSectionGlobalData.LineDetectionDistance;
		Points = new List<Vector3> () { new Vector3 (0, 0, 0), new Vector3 (0, 0, 1), new Vector3 (0, 0, 3), new Vector3 (0, 0, 4) };
		MaxCount = EnvSectionGlobalData.PointCount;
		PointId = "9001";
	}

	public override void InitIt ()
	{
		base.InitIt ();

		// The spheres are created once, with no shadows and no collider; on later InitIt calls
		// they are only moved back to this object's origin.
		if (_listGo == null) {
			_listGo = new List<GameObject> ();

			for (int i = 0; i < MaxCount; i++) {
				GameObject go = GameObject.CreatePrimitive (PrimitiveType.Sphere);

				go.transform.SetParent (transform);
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one * EnvSectionGlobalData.PointScale;
				go.GetComponent<MeshRenderer> ().receiveShadows = false;
				go.GetComponent<MeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				go.GetComponent<Collider> ().enabled = false;
				go.GetComponent<Renderer> ().material.SetColor ("_Color", EnvSectionGlobalData.PointColor);

				_listGo.Add (go);
			}
		} else {
			foreach (GameObject o in _listGo) {
				o.transform.localPosition = Vector3.zero;
			}
		}

		_getFlag = false;
	}

	public override void VisibleBegine ()
	{
		base.VisibleBegine ();

		_linkBPos = Vector3.zero;
		Points.Clear ();

		_linkAPos = transform.position;

		// 1 << 20 limits the query to layer 20; a LinkBDoor counts only if its node is further
		// along +z than this line, and its trigger's position becomes the end point.
		Collider[] InRangeColliders = Physics.OverlapSphere (transform.position, DetectionDistance, 1 << 20);

		for (int i = 0; i < InRangeColliders.Length; i++) {
			EnvTriggerBase Trigger = InRangeColliders [i].GetComponent<EnvTriggerBase> ();

			if (Trigger != null && Trigger.TriggerParent) {
				EnvNodeBase Node = Trigger.TriggerParent.GetComponent<EnvNodeBase> ();
				if (Node != null && Node.PropType == EnvPropType.LinkBDoor) {
					if (Node.transform.position.z > transform.position.z) {
						_linkBPos = Trigger.transform.position;
						break;
					}
				}
			}
		}

		if (!_getFlag) {
			if (_linkBPos == Vector3.zero) {
				_linkBPos = transform.position + Vector3.forward * 80;
			}

			_linkBPos += Vector3.up;

			// The inner control points sit one eighth of the way in from each end: from (0,0,0) to
			// (0,1,80), dis is (0,0.125,10), so p1 is (0,0.125,10) and p2 is (0,0.875,70).
			Vector3 dis = (_linkBPos - _linkAPos) / PointsSplitCount;
			Vector3 p1 = _linkAPos + dis;
			Vector3 p2 = _linkBPos - dis;

			Points.Add (_linkAPos - _linkAPos);
			Points.Add (p1 - _linkAPos);
			Points.Add (p2 - _linkAPos);
			Points.Add (_linkBPos - _linkAPos);
			_pointA = EnvSection.CreateProp (PointId, _linkAPos);
			_getFlag = true;
		}
	}

	public List<Vector3> GetListPoint ()
	{
		return Points;
	}

	/// <summary>
	/// Only acts on a four-point curve: both inner points get x = direction.x * 3, and the end gets
	/// sin(direction.x * 100 degrees), scaled by 5 when its sign differs from direction.x. Example:
	/// 0.5 gives 1.5 and about 0.766; 2 gives 6 and about -1.71.
	/// </summary>
	public void SetXValue (Vector3 direction)
	{
		if (Points.Count == 4) {
			_xStrength = direction.x * XMul;
			_p1 = Points [1];
			_p1.x = _xStrength;
			Points [1] = _p1;
			_p2 = Points [2];
			_p2.x = _xStrength;
			Points [2] = _p2;
			_p3 = Points [3];
			_pointV3Value = Mathf.Sin (direction.x * 100 * Mathf.Deg2Rad);
			if ((_pointV3Value * direction.x) >= 0) {
				_p3.x = _pointV3Value * 1;
			} else {
				_p3.x = _pointV3Value * 5;
			}
			Points [3] = _p3;
		}
	}

	// returns the number of bezier curves in this spline
	private int CurveCount {
		get {
			return (Points.Count - 1) / 3;
		}
	}

	private Vector3 GetPoint (float t)
	{
		int i;

		if (t >= 1f) {
			t = 1f;
			i = Points.Count - 4;
		} else {
			t = Mathf.Clamp01 (t) * CurveCount;
			i = (int)t;
			t -= i;
			i *= 3;
		}

		return _pointA.TransformPoint (LinkCurve.GetPoint (Points [i], Points [i + 1], Points [i + 2], Points [i + 3], t));
	}

	private Vector3 GetVelocity (float t)
	{
		int i;

		if (t >= 1f) {
			t = 1f;
			i = Points.Count - 4;
		} else {
			t = Mathf.Clamp01 (t) * CurveCount;
			i = (int)t;
			t -= i;
			i *= 3;
		}

		return _pointA.TransformDirection (LinkCurve.GetFirstD (Points [i], Points [i + 1], Points [i + 2], Points [i + 3], t));
	}

	private Vector3 GetDirection (float t)
	{
		return GetVelocity (t).normalized;
	}

	public override void Update ()
	{
		base.Update ();

		if (_getFlag) {
			// Samples t = i / MaxCount, so with 10 spheres t runs 0, 0.1 ... 0.9 and none sits
			// exactly at the end; each sphere gets the world point minus this transform's
			// position.
			for (int i = 0; i < MaxCount; i++) {
				Vector3 EstPoition = GetPoint (1f * i / MaxCount);
				_listGo [i].transform.localPosition = (EstPoition - transform.position);
			}
		}
	}

	public static class LinkCurve
	{
		public static Vector3 GetPoint (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			t = Mathf.Clamp01 (t);
			float oneMinusT = 1f - t;
			return
				oneMinusT * oneMinusT * oneMinusT * p0 +
				3f * oneMinusT * oneMinusT * t * p1 +
				3f * oneMinusT * t * t * p2 +
				t * t * t * p3;
		}

		public static Vector3 GetFirstD (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			t = Mathf.Clamp01 (t);
			float oneMinusT = 1f - t;
			return
				3f * oneMinusT * oneMinusT * (p1 - p0) +
				6f * oneMinusT * t * (p2 - p1) +
				3f * t * t * (p3 - p2);
		}
	}
}
