/*
 * Moves a goalkeeper prop along the nearest path once it becomes visible. InitIt resets it to idle
 * with no distance travelled. VisibleBegine searches for path triggers on layer 26 within
 * DetectionDistance and keeps the creator of the closest Path node. Update then advances along
 * that path each frame and switches the animator to Walk on the first moving frame. If no path was
 * found, the prop stays where it is.
 */
using EnvPath;
using HedgehogTeam.EasyTouch;
using PathCreation;
using UnityEngine;

public class EnvAiGoalkeeper : EnvAiBase
{
    private enum AiState
    {
        None,
        Idle,
        Walk
    }

    public Animator animator;
    public float speed = 5;

    private float DetectionDistance = 2f;
    
    public PathCreator pathCreator;
    public EndOfPathInstruction endOfPathInstruction;
    private float distanceTravelled;
    private bool _beginIt;
    private AiState _aiState;

    //---------------------------------------------------------
    public override void InitIt()
    {
        base.InitIt();
        _aiState = AiState.None;
        animator.SetTrigger("Idle");
        distanceTravelled = 0f;
        _beginIt = false;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        // Distance is measured to the trigger's parent node, not to the collider, so a node more
        // than 10 units away is skipped even when its trigger lies inside the 2-unit sphere.
        float minDis = 10f;
        pathCreator = null;
        float currDis;
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, DetectionDistance, 1 << 26);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            EnvPathTrigger trigger = hitColliders[i].GetComponent<EnvPathTrigger>();
            if (trigger != null)
            {
                if (trigger.TriggerParent)
                {
                    EnvNodeBase node = trigger.TriggerParent.GetComponent<EnvNodeBase>();
                    if (node != null)
                    {
                        if (node.PropType == EnvPropType.Path)
                        {
                            currDis = Vector3.Distance(node.transform.position, transform.position);
                            if (currDis < minDis)
                            {
                                minDis = currDis;
                                EnvPathBase pathBase = trigger.TriggerParent.GetComponent<EnvPathBase>();
                                pathCreator = pathBase.pathCreator;
                            }
                        }
                    }
                }
            }
        }

        _beginIt = true;
    }

    public override void Update()
    {
        base.Update();
        if (_beginIt)
        {
            FollowPathMove();
        }
    }

    private void FollowPathMove()
    {
        if (pathCreator != null)
        {
            // The state check makes the Walk trigger fire only on the first moving frame, not on
            // every frame.
            if (_aiState != AiState.Walk)
            {
                _aiState = AiState.Walk;
                animator.SetTrigger("Walk");
            }

            // With speed 5 at 60 frames per second, about 0.083 units are added per frame;
            // endOfPathInstruction decides what happens once the distance passes the path's
            // length.
            distanceTravelled += speed*Time.deltaTime;
            transform.position = pathCreator.path.GetPointAtDistance(distanceTravelled,
                endOfPathInstruction) + pathCreator.transform.position;
        }
    }
}
