/*
 * Obstacle that reacts to a single strike after it becomes visible. It turns about y to face the
 * hit, plays "Die" and can disable its collider. InitIt restores the collider and the idle
 * animation for reuse.
 */
using UnityEngine;

public class EnvObstacle2 : EnvItemBase
{
    public bool UseRotationAni = true;
    public Animator animator;
    public bool HideAfterCollider = true;
    private bool _beginIt;
    public Collider ColliderTf;
    public override void InitIt()
    {
        base.InitIt();
        _beginIt = false;
        if (animator!=null)
        {
            animator.SetTrigger("Idle");
        }
        ColliderTf.gameObject.SetActive(true);
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginIt = true;
    }

    public void StrikeIt(Vector3 hitDirection)
    {
        if (_beginIt)
        {
            if (UseRotationAni)
            {
                Vector3 forward = Vector3.ProjectOnPlane(hitDirection.normalized, Vector3.up);
                float angle = Vector3.Angle(forward, Vector3.forward);
                // The sign comes from which side of world forward the flattened hit direction lies
                // on: a hit along +x gives an angle of 90 and a cross product of (0,-1,0), so the
                // obstacle turns by -90.
                float sign = (Vector3.Dot(Vector3.up, Vector3.Cross(forward, Vector3.forward)) < 0) ? -1 : 1;             
                transform.localEulerAngles += new Vector3(0, angle * sign, 0);
            }

            if (animator != null)
            {
                animator.SetTrigger("Die");
            }
            if (HideAfterCollider)
            {
                ColliderTf.gameObject.SetActive(false);
            }
        }
        // Cleared even when the strike was ignored, so later strikes do nothing until InitIt and
        // VisibleBegine run again.
        _beginIt = false;
    }
}
