/*
 * Reborn-group prop that recycles itself after a one-time pickup and turns its config row into
 * world positions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
public class EnvPropRebornGroup : EnvItemBase
{
    public override void GetIt ()
	{
		base.GetIt ();

		if (UseOneTime) {
			EnvSection.PropRecycle (gameObject);
		}
	}

	public override List<Vector3> GetPointList ()
	{
        
		List<Vector3> ReturnList = new List<Vector3> ();

		if (EnvAssistResource.RebornGroup.ContainsKey (BaseData)) {
			// Grammar holds '|'-separated x*y*z offsets added to this object's position:
			// "1*0*2|3*0*4" at (10,0,0) gives (11,0,2) and (13,0,4). A missing key returns an
			// empty list.
			string[] PostionData = EnvAssistResource.RebornGroup [BaseData].Grammar.Split (new char[]{ '|' });

			for (int i = 0; i < PostionData.Length; i++) {
				string[] Temp = PostionData [i].Split (new char[]{ '*' });
				ReturnList.Add (new Vector3 (float.Parse (Temp [0], CultureInfo.InvariantCulture),
					float.Parse (Temp [1], CultureInfo.InvariantCulture),
					float.Parse (Temp [2], CultureInfo.InvariantCulture)) + transform.position);
			}
		}

		return ReturnList;
	}
}
