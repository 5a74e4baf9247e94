/*
 * When range clearing is triggered, creates one prop chosen at random from the '*'-separated IDs
 * in ClearAfterData, at its position offset by ClearAfterPos.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvObstacle : EnvItemBase
{

    public override void RangeClearingIt()
    {
        base.RangeClearingIt();
        if (!ClearAfterData.Equals(string.Empty))
        {
             List<string> idList = new List<string>(ClearAfterData.Split('*'));
            // The integer Range excludes its maximum, so each listed ID is equally likely.
            EnvSection.CreateProp(idList[UnityEngine.Random.Range(0, idList.Count)], transform.position+ClearAfterPos);
        }
    }
}
