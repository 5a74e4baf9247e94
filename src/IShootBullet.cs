using UnityEngine;

/// <summary>
/// Receives the world point a tap aims the next bullet at.
/// </summary>
public interface IShootBullet
{
    void SetBulletShootTarget(Vector3 targetPosition);
}
