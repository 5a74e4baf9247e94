/*
 * Picks the transfer target for this prop when it becomes visible, rotating through the eligible
 * targets with a per-key counter kept in EnvSectionShareData, or recycling the prop when none
 * qualify.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPropTransferCondition : EnvPropBase
{
	public override void VisibleBegine ()
	{
		base.VisibleBegine ();

		string Key = BaseData;

		//这里是条件跳转逻辑
		if (!EnvSectionShareData.GetInstance ().ConditionTransferCountDic.ContainsKey (Key)) {
			EnvSectionShareData.GetInstance ().ConditionTransferCountDic.Add (Key, 0);
		}

		List<string> TempTransId = new List<string> ();

		if (EnvAssistResource.ConditionTransferId.ContainsKey (BaseData)) {
			List<string> TempTransferd = new List<string> (EnvAssistResource.ConditionTransferId [BaseData].Grammar.Split (new char[]{ '|' }));

			for (int i = 0; i < TempTransferd.Count; i++) {

				List<string> TempIDArray = new List<string> (TempTransferd [i].Split (new char[]{ '*' }));

				// Each '*' group with two or more ids gives one random id, kept only if its
				// level's Grade is at most the player's Grade; single-id groups are skipped.
				if (TempIDArray.Count > 1) {
					string ID = int.Parse (TempIDArray [Random.Range (0, TempIDArray.Count)]).ToString ();

					if (EnvAssistResource.ConditionTransferLevel.ContainsKey (ID) && 
						int.Parse (EnvAssistResource.ConditionTransferLevel [ID].Grade) <= EnvSectionShareData.GetInstance ().Grade) {
						TempTransId.Add (ID);
					}
				}
			}
		}

		if (TempTransId.Count < 1) {
			EnvSection.PropRecycle (gameObject);
		} else {
			// Round-robin: with 3 candidates the counter picks index 0, 1, 2 and then wraps to 0;
			// this check guards a counter left higher by an earlier, longer list.
			if (EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key] >= TempTransId.Count) {
				EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key] = 0;
			}

			BaseData = TempTransId [EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key]];

			EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key]++;

			if (EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key] >= TempTransId.Count) {
				EnvSectionShareData.GetInstance ().ConditionTransferCountDic [Key] = 0;
			}
		}
	}
}
