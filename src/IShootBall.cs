/*
 * Contract for setting a shot ball's direction and signalling its end.
 */
using UnityEngine;

public interface IShootBall
{
    void SetShootBallDirection(Vector3 direction);
    void SetShootBallEnd();
}
