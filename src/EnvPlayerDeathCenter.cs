/*
 * Overrides DeathHurt with an empty body, so death hits here do nothing.
 */
using UnityEngine;

public class EnvPlayerDeathCenter : EnvPlayerCenterCollider
{
	public override void DeathHurt ()
	{
	}
}
