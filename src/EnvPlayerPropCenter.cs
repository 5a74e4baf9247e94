/*
 * Reacts to props the player touches by prop type: transfers, the real-world switch, stealth
 * sections and sky changes are passed to EnvSection, while coins and packages raise the shared
 * totals in EnvSectionShareData. Most listed types, and every object or waypoint list, fall
 * through with no effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvPlayerPropCenter : EnvPlayerCenterCollider
{
	public override void GetPropTypeData (EnvPropType type, string baseData, Vector3 position, Vector3 rotation)
	{
		switch (type) {
		case EnvPropType.Finish:
			break;
		case EnvPropType.Transfer:
			EnvSection.Transfer (baseData);
			break;
		case EnvPropType.RealWorld:
			EnvSection.RealWorld ();
			break;
		case EnvPropType.Guide:
			break;
		case EnvPropType.StartGame:
			break;
		case EnvPropType.GoldCoin:
			// Adds the current multiplier, not a fixed 1: with GoldCoinMul at 2, each coin raises
			// GoldCoin by 2.
			EnvSectionShareData.GetInstance().GoldCoin += EnvSectionShareData.GetInstance().GoldCoinMul;
			break;
		case EnvPropType.Magnet:
			break;
		case EnvPropType.Scale:
			break;
		case EnvPropType.Double:
			break;
		case EnvPropType.CoinPackage:
			// Packages add fixed amounts that ignore GoldCoinMul: 10 coins here, 5 diamonds below.
			EnvSectionShareData.GetInstance().GoldCoin += 10;
			break;
		case EnvPropType.DiamondPackage:
			EnvSectionShareData.GetInstance().Diamond += 5;
			break;
		case EnvPropType.Shield:
			break;
		case EnvPropType.Death:
			break;
		case EnvPropType.AccelerationZone:
			break;
		case EnvPropType.SideLeft:
			break;
		case EnvPropType.SideRight:
			break;
		case EnvPropType.SideCustom:
			break;
		case EnvPropType.Stealth:
			EnvSection.StealthSection(position, rotation, baseData);
			break;
		case EnvPropType.FlyHigh:
			break;
		case EnvPropType.SetSky:
			EnvSection.SelectSkyDirect (baseData);
			break;
		case EnvPropType.LinkABall:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// RebornGroup is matched but does nothing; this handler has no effect for any input.
	/// </summary>
	public override void GetPropTypeDataObject (EnvPropType type, string baseData, List<Vector3> listV3)
	{
		switch (type) {
		case EnvPropType.RebornGroup:
			break;
		default:
			break;
		}
	}

	public override void GetPropTypeDataClass (EnvPropType type, string baseData, List<PointClass> listPointData)
	{
		switch (type) {
		case EnvPropType.WaypointGroup:
			break;
		default:
			break;
		}
	}
}
