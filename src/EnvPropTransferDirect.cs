/*
 * Picks one '*'-separated id at random on init and stores it as BaseData.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPropTransferDirect : EnvPropBase
{
    public override void InitIt()
    {
        base.InitIt();

        //有几率传送  可以传送到主路。
        List<string> TempArray = new List<string> (BaseData.Split (new char[] {'*'}));
        int Value = int.Parse (TempArray [Random.Range (0, TempArray.Count)]);

        // A drawn 0 recycles the prop: "0*12" gives even odds of transfer or removal.
        if (Value == 0)
        {
            EnvSection.PropRecycle (gameObject);
        }
        else
        {
            BaseData = Value.ToString ();
        }
    }
}
