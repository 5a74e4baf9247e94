/*
 * Platform prop that plays the Idle animation on init and Action when visible, keeping its
 * Node/Collider child active until RayIt.
 */
using UnityEngine;

public class EnvPropPlatform : EnvItemBase
{
	public Animator MeshAni;
	private Transform _platformTransform;

	private const string ColliderPath = "Node/Collider";

	public override void InitIt ()
	{
		base.InitIt ();

		if (MeshAni != null) {
			MeshAni.SetTrigger ("Idle");
		}

		_platformTransform = transform.Find (ColliderPath);
		_platformTransform.gameObject.SetActive (true);
	}

	public override void VisibleBegine ()
	{
		base.VisibleBegine ();

		if (MeshAni != null) {
			MeshAni.SetTrigger ("Action");
		}
	}

	public override void RayIt ()
	{
		base.RayIt ();
		// After RayIt the collider child stays inactive until the next InitIt turns it back on.
		_platformTransform.gameObject.SetActive (false);
	}
}
