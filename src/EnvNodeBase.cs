/*
 * Root of the environment object hierarchy. It holds per-object configuration strings and the
 * target position, state and speed that UpdateLogic stores for subclasses to read. It also
 * declares empty or null-returning virtual hooks that subclasses override.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvNodeBase : MonoBehaviour
{
    public string BaseData = "0";
    public EnvPropType PropType;
    public bool ClearOut;
    public bool ResetTheData ;
    public string DefaultData = string.Empty;
    public string ClearAfterData = string.Empty;
    public Vector3 ClearAfterPos = Vector3.zero;
    protected Vector3 TargetPos;
    protected int TargetState;
    protected float TargetSpeed;
    public virtual void InitIt()
    {
        // A non-empty DefaultData replaces BaseData on every InitIt; an empty one leaves BaseData
        // unchanged, so it keeps "0" unless set elsewhere.
        if (!DefaultData.Equals(string.Empty))
        {
            BaseData = DefaultData;
        }
        TargetPos = Vector3.zero;
        TargetState = 0;
        TargetSpeed = 0f;
    }

    public virtual void VisibleBegine()
    {

    }

    /// <summary>
    /// Only stores the values; movement and distance checks in subclasses read them on their next
    /// Update.
    /// </summary>
    public virtual void UpdateLogic(Vector3 targetPos, int targetState, float targetSpeed)
    {
        TargetPos = targetPos;
        TargetState = targetState;
        TargetSpeed = targetSpeed;
    }

    public virtual void GetIt()
    {

    }
    public virtual void HitIt(string value)
    {

    }

    public virtual void GeneratorProp()
    {
    }

    public virtual void ReleaseIt()
    {

    }

    public virtual void RangeClearingIt()
    {

    }


    /// <summary>
    /// Returns null by default, so callers must handle a null list from types that do not override
    /// it.
    /// </summary>
    public virtual List<PointClass> GetWaypointList()
    {
        return null;
    }


    public virtual void SetWaypointList(List<PointClass> listPointData)
    {

    }

    public virtual List<Vector3> GetPointList()
    {
        return null;
    }

    public virtual void RayIt()
    {

    }


    public virtual void HandIn()
    {

    }

    public virtual void HandOut()
    {

    }


}
