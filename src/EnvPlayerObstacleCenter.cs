/*
 * Overrides ObstacleHurt with an empty body, so obstacle hits here do nothing.
 */
using UnityEngine;

public class EnvPlayerObstacleCenter : EnvPlayerCenterCollider
{
	public override void ObstacleHurt (string value)
	{
	}
}
