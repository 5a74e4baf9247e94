/*
 * Routes WaypointGroup prop data to the EnvNodeBase on an assigned controller transform; every
 * other prop type is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvObstaclePropCenter : EnvPlayerCenterCollider
{
	public Transform tfControllParent;

	public override void GetPropTypeDataClass (EnvPropType type, string baseData, List<PointClass> listPointData)
	{
		switch (type) {
		case EnvPropType.WaypointGroup:
			// Skips silently when no controller is assigned or it lacks an EnvNodeBase.
			if (tfControllParent != null &&
			    tfControllParent.GetComponent<EnvNodeBase> () != null) {
				tfControllParent.GetComponent<EnvNodeBase> ().SetWaypointList (listPointData);
			}
			break;
		default:
			break;
		}
	}
}
