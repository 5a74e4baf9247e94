/*
 * A ball prop that, when ActionIt is called, looks for a nearby line prop, copies its Bezier
 * control points and flies along them over a time set by distance and BallSpeed, carrying on
 * straight ahead once the curve ends. The control points are local to a marker prop created at the
 * start position, whose transform maps them to world space. StrikeAI or StrikeObstacle end the
 * flight and hand the ball to the physics engine, and Update freezes it again once it drops below
 * CheckGroundYValue.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPropLinkABall : EnvItemBase
{
	private Vector3 _linkAPos;
	private Vector3 _linkBPos;
	private bool _getFlag;
	private Transform _pointA;
	private float _progress;
	private float _maxLinkTime;
	private Vector3 _upPosition;
	private Vector3 _upDirection;
	private Rigidbody _propRigidbody;
	public Collider PropLinkCollider;

	public float DetectionDistance = 2;
	private List<Vector3> _points = new List<Vector3>();
	public float BallSpeed = 1.0f;

	private string LinkId = "9000";
	private string PointId = "9001";
	
	public float CheckGroundYValue = 0.6f;//检查是否碰撞地面的数值

	private bool _useGround;

    private Transform NodeTf;

    ////线路特效区域
    public Transform EffectTf;

	public override void InitIt ()
	{
		base.InitIt ();
		_progress = 0;
		_getFlag = false;
        // Find expects a direct child named Node; it stays hidden until VisibleBegine shows it.
        NodeTf = transform.Find("Node");
        NodeTf.gameObject.SetActive(false);

		if (EffectTf != null) {
			EffectTf.gameObject.SetActive(false);
		}

		// Looks up the EID of the currently selected assist; if this object is not named after it,
		// its position, rotation and scale are passed to EnvSection.PropRecycle_GameObject with
		// that name.
		string PropName = EnvWorldAssistResource.WorldAssistObj[MusicPlayerData.Instance.selectAssist.ToString()].EID;
		
		if (!gameObject.name.Equals(PropName)) {
			EnvSection.PropRecycle_GameObject(gameObject, PropName, transform.position, transform.eulerAngles, transform.localScale);
		}
		// Kinematic with no gravity and a trigger collider keep the ball in place, unaffected by
		// physics, until a strike turns both off.
		_propRigidbody = transform.GetComponent<Rigidbody> ();

		if (_propRigidbody != null) {
			_propRigidbody.isKinematic = true;
			_propRigidbody.useGravity = false;
		}

		if (PropLinkCollider != null) {
			PropLinkCollider.isTrigger = true;
		}

		_useGround = false;
	}

	public override void VisibleBegine ()
	{
		base.VisibleBegine ();

        if (NodeTf != null) 
        {
			NodeTf.gameObject.SetActive(true);
		}

		EnvSection.CreateProp (LinkId, transform.position);
	}

	/// <summary>
	/// Copies the list element by element, so clearing or editing the line's own Points, as
	/// EnvPropLinkALine.VisibleBegine and SetXValue do, leaves the ball's path unchanged.
	/// </summary>
	private List<Vector3> GetDeepListPoint (List<Vector3> value)
	{
		List<Vector3> newP = new List<Vector3> ();

		for (int i = 0; i < value.Count; i++) {
			newP.Add (value [i]);
		}

		return newP;
	}

	/// <summary>
	/// Returns the last unit tangent stored by Update, not a speed; it stays zero until Update has
	/// sampled a curve.
	/// </summary>
	public Vector3 GetVelocity() 
	{
		return _upDirection;
	}

	public void ActionIt (int actionId = 0)
	{
		MusicPlayerDataAssist.Shake ();

		_linkBPos = Vector3.zero;
		_points.Clear ();

		_linkAPos = transform.position;

		// 1 << 11 limits the sphere query to layer 11; the first LinkALine node found within
		// DetectionDistance supplies the end point and its points, and that line node is then
		// recycled.
		Collider[] InRangeColliders = Physics.OverlapSphere (transform.position, DetectionDistance, 1 << 11);

		for (int i = 0; i < InRangeColliders.Length; i++) {
			EnvPropTrigger Trigger = InRangeColliders [i].GetComponent<EnvPropTrigger> ();

			if (Trigger != null && Trigger.TriggerParent) {
				EnvNodeBase Node = Trigger.TriggerParent.GetComponent<EnvNodeBase> ();

				if (Node != null && Node.PropType == EnvPropType.LinkALine) {
					// The end point is taken from the node's position even when that node has no
					// EnvPropLinkALine and the search goes on.
					_linkBPos = Node.transform.position;
					EnvPropLinkALine ELine = Trigger.TriggerParent.GetComponent<EnvPropLinkALine> ();

					if (ELine != null) {
						_points = GetDeepListPoint (ELine.GetListPoint ());
						EnvSection.PropRecycle (Node.gameObject);
						break;
					}
				}
			}
		}

		// Timing and the marker are set only on the first call of a flight; a later call while
		// flying still replaces _points and _linkBPos but keeps _pointA and _maxLinkTime.
		if (!_getFlag)
        {
			if (_linkBPos == Vector3.zero)
            {
				// With no line found the end point is 80 units straight ahead, and the ball flies
				// straight there.
				_linkBPos = transform.position + Vector3.forward * 80;
			}

			_linkBPos += Vector3.up;
			_pointA = EnvSection.CreateProp (PointId, _linkAPos);
			// Uses the straight distance, not the curve length: with no line and BallSpeed 20 the
			// end is about 80.01 units away, so the flight lasts about 4 seconds.
			_maxLinkTime = Vector3.Distance (_linkAPos, _linkBPos) / BallSpeed;
		    
			_getFlag = true;
        }
	}

	public void StrikeAI ()
	{
		MusicPlayerDataAssist.Shake ();

		// Clearing _getFlag stops Update from moving the ball along the curve; from then on only
		// physics moves it.
		_getFlag = false;

		if (_propRigidbody != null) {
			_propRigidbody.isKinematic = false;
			_propRigidbody.useGravity = true;
			// Kicks the ball back along its flight direction at half a unit per second.
			_propRigidbody.AddForce (-_upDirection / 2, ForceMode.VelocityChange);
		}

		if (PropLinkCollider != null) {
			PropLinkCollider.isTrigger = false;
		}

		_useGround = true;
    }

	/// <summary>
	/// Does the same as StrikeAI for an obstacle hit.
	/// </summary>
	public void StrikeObstacle ()
	{
		MusicPlayerDataAssist.Shake ();

		_getFlag = false;

		if (_propRigidbody != null) {
			_propRigidbody.isKinematic = false;
			_propRigidbody.useGravity = true;
			_propRigidbody.AddForce (-_upDirection / 2, ForceMode.VelocityChange);
		}

		if (PropLinkCollider != null) {
			PropLinkCollider.isTrigger = false;
		}

		_useGround = true;
    }

	private void StrikeGround ()
	{
		MusicPlayerDataAssist.Shake ();
	}


	// returns the number of bezier curves in this spline.
	private int CurveCount {
		get {
			// Every Bezier segment after the first shares its start point with the one before: 4
			// points give 1 curve, 7 give 2.
			return (_points.Count - 1) / 3;
		}
	}

	private Vector3 GetPoint (float t)
	{
		int i;

		// At t of 1 or more the last segment is used at its end; otherwise t is scaled by the
		// curve count and split into a segment and a local t. With 7 points and t = 0.6: 1.2 gives
		// segment 1, local t 0.2, control points 3 to 6.
		if (t >= 1f) {
			t = 1f;
			i = _points.Count - 4;
		} else {
			t = Mathf.Clamp01 (t) * CurveCount;
			i = (int)t;
			t -= i;
			i *= 3;
		}

		return _pointA.TransformPoint (LinkCurve.GetPoint (_points [i], _points [i + 1], _points [i + 2], _points [i + 3], t));
	}

	private Vector3 GetVelocity (float t)
	{
		int i;

		if (t >= 1f) {
			t = 1f;
			i = _points.Count - 4;
		} else {
			t = Mathf.Clamp01 (t) * CurveCount;
			i = (int)t;
			t -= i;
			i *= 3;
		}

		// The tangent is a direction, so only _pointA's rotation applies to it.
		return _pointA.TransformDirection (LinkCurve.GetFirstD (_points [i], _points [i + 1], _points [i + 2], _points [i + 3], t));
	}

	/// <summary>
	/// Gets the direction.
	/// </summary>
	/// <returns>The direction.</returns>
	/// <param name="t">T.</param>
	private Vector3 GetDirection (float t)
	{
		return GetVelocity (t).normalized;
	}

	public override void Update ()
	{
		base.Update ();

		if (_getFlag) 
		{
			_progress += Time.deltaTime / _maxLinkTime;

			// With no line found there is no curve, and the ball flies straight ahead.
			if(_progress >= 1f || _points.Count == 0)
				{
				// Past the end the ball moves BallSpeed units forward each second.
				transform.Translate (Vector3.forward * BallSpeed * Time.deltaTime);
			}
			else
            {
				_upPosition = GetPoint (_progress);
				transform.localPosition = _upPosition;
				// The tangent's direction, used as the strike direction; the ball faces one unit
				// along it.
				_upDirection = GetDirection (_progress);
				transform.LookAt (_upPosition + _upDirection);
			}
		}

		if (_useGround)
        {
			// Once a struck ball falls below CheckGroundYValue, physics is switched off so it
			// stops where it is, and the check runs only once per strike.
			if (transform.position.y < CheckGroundYValue)
            {
				_useGround = false;

				if (_propRigidbody != null)
                {
					_propRigidbody.useGravity = false;
					_propRigidbody.isKinematic = true;
				}

				StrikeGround ();
			}
		}
	}

    /// <summary>
    /// Cubic Bezier helpers: GetPoint blends four control points by Bernstein weights and GetFirstD
    /// returns the derivative; both clamp t to 0..1. At t = 0.5 GetPoint gives (p0 + 3p1 + 3p2 +
    /// p3) / 8.
    /// </summary>
    public static class LinkCurve
    {
        
        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            return
                oneMinusT * oneMinusT * oneMinusT * p0 +
                3f * oneMinusT * oneMinusT * t * p1 +
                3f * oneMinusT * t * t * p2 +
                t * t * t * p3;
        }
        
        public static Vector3 GetFirstD(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            return
                3f * oneMinusT * oneMinusT * (p1 - p0) +
                6f * oneMinusT * t * (p2 - p1) +
                3f * t * t * (p3 - p2);
        }
    }
}
