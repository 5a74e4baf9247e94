/*
 * A prop that, once visible and while attract is on, pulls nearby rigidbodies whose node type is
 * PhysicsObject toward its centre each frame.
 */
using UnityEngine;
public class EnvSurfaceMagent : EnvItemBase
{
	private bool _beginFlag;

	public float magentForce = 15;
	public bool attract = true;
	public float outerRadius = 5;
	public float innerRadius = 2;
	
	public override void InitIt ()
	{
		base.InitIt ();
		
		_beginFlag = false;
	}
	
	public override void VisibleBegine ()
	{
		base.VisibleBegine ();
		
		_beginFlag = true;
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if (_beginFlag && attract) {
			Collider[] colliders = Physics.OverlapSphere (transform.position, outerRadius);
			foreach (Collider col in colliders) {
				if (col.GetComponent<Rigidbody> () && col.GetComponent<EnvNodeBase> ())
					if (col.GetComponent<EnvNodeBase> ().PropType == EnvPropType.PhysicsObject) {
						// Objects inside innerRadius get no pull, so with radii 5 and 2 only those
						// between 2 and 5 units away are drawn in; the force is magentForce
						// whatever the distance.
						if (Vector3.Distance (transform.position, col.transform.position) > innerRadius) {
							col.GetComponent<Rigidbody> ().AddForce (magentForce * (transform.position - col.transform.position).normalized, ForceMode.Force);
						}
					}
			}
		}
	}
	
	/// <summary>
	/// Editor gizmos: red for the outer radius, yellow for the inner.
	/// </summary>
	void OnDrawGizmos ()
	{
		if (attract) {
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere (transform.position, outerRadius);
			Gizmos.color = Color.yellow;
			Gizmos.DrawWireSphere (transform.position, innerRadius);
		}
	}
}
