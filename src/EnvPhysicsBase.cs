/*
 * Keeps the rigidbody weightless from InitIt until VisibleBegine turns gravity on; InitIt needs a
 * Rigidbody on the object.
 */
using UnityEngine;

public class EnvPhysicsBase : EnvItemBase
{
    private Rigidbody _rigidbody; // 刚体

    public override void InitIt()
    {
        base.InitIt();
        _rigidbody = GetComponent<Rigidbody>();
        _rigidbody.useGravity = false;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _rigidbody.useGravity = true;
    }
}
