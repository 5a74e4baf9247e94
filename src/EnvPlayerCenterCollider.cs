/*
 * Base MonoBehaviour whose virtual hooks receive prop data, obstacle hits and death hits; each
 * hook does nothing here, so subclasses override only the ones they handle.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPlayerCenterCollider : MonoBehaviour
{
	public virtual void GetPropTypeData (EnvPropType type, string baseData, Vector3 pos, Vector3 rot)
	{
	}

	public virtual void GetPropTypeDataObject (EnvPropType type, string baseData, List<Vector3> listV3)
	{
	}

	public virtual void GetPropTypeDataClass (EnvPropType type, string baseData, List<PointClass> listPointData)
	{
	}

	public virtual void ObstacleHurt (string value)
	{
	}

	public virtual void DeathHurt ()
	{
	}
}
