/*
 * Waypoint-group prop that recycles itself after a one-time pickup and builds one PointClass per
 * entry of its config group, each tagged with this object's world position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
public class EnvPropWaypointGroup : EnvItemBase
{
    public override void GetIt()
    {
        base.GetIt();

        if (UseOneTime)
        {
            EnvSection.PropRecycle(gameObject);
        }
    }

    public override List<PointClass> GetWaypointList()
    {
        List<PointClass> ReturnData = new List<PointClass>();

        // A missing key returns null rather than an empty list, so callers must check for it.
        if (EnvAssistResource.WaypointGroup.ContainsKey(BaseData))
        {
            WayPointGroupData WaypointData = EnvAssistResource.WaypointGroup[BaseData];

            foreach (WayPointIDData d in WaypointData.Data)
            {
                PointClass newPointData = new PointClass();

                newPointData.posList = d.GetPosV3List();
                newPointData.rotList = d.GetRotV3List();
                newPointData.actionList = d.GetPosActionList();
                // MarkDegree and MarkSpeed parse with the invariant culture, so a '.' decimal
                // point works under any locale; MarkPath must be a plain integer.
                newPointData.MarkPath = int.Parse(d.MarkPath);
                newPointData.MarkDegree = float.Parse(d.MarkDegree, CultureInfo.InvariantCulture);
                newPointData.MarkSpeed = float.Parse(d.MarkSpeed, CultureInfo.InvariantCulture);

                newPointData.localPos = transform.position;

                newPointData.localRot = transform.eulerAngles;

                ReturnData.Add(newPointData);
            }

            return ReturnData;
        }

        return null;
    }
}
