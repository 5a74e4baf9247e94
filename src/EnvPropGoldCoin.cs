/*
 * A gold coin prop that reads its auto-suction flag and initial distance from
 * EnvAssistResource.GoldCoinId after the base setup.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 道具金币
/// </summary>
public class EnvPropGoldCoin : EnvPropComplex
{
    public override void InitIt()
    {
        base.InitIt();
        var data = EnvAssistResource.GoldCoinId[BaseData];
        UseAutoSuck = int.Parse(data.AutoSuck) == 1;
        InitDistance = float.Parse(data.InitDistance, CultureInfo.InvariantCulture);
    }
}
