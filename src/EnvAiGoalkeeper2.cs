/*
 * Drives a goalkeeper prop through a looping list of timed motions read for its BaseData key, and
 * lets it dive at a nearby ball. InitIt loads the motions and AI settings and primes the first
 * motion. VisibleBegine starts the motions, plays the first animation and, when path modes are
 * present, picks the closest path. Update runs the current motion until its time ends, then steps
 * to the next and wraps to the start. StrikeIt, FailState and a ball sighting each clear _beginIt,
 * which halts motions and ball checks until VisibleBegine runs again. ModeSpeed scales both
 * durations and speeds, and UpDateAniSpeed reapplies it in the middle of a motion.
 */
using System.Collections.Generic;
using EnvPath;
using HedgehogTeam.EasyTouch;
using PathCreation;
using UnityEngine;

public class EnvAiGoalkeeper2 : EnvAiBase
{
    public Animator animator;
    //---------------------------------------
    private float PathDetectionDistance = 1f;
    //---------------------------------------
    private bool _beginIt;
    
    //---------动作部分------------
    private int motionCurIndex;
    /// <summary>
    /// Number of motions; the index wraps to 0 when it reaches this count.
    /// </summary>
    private int motionMaxCount;
    private string motionAniName;
    private float motionCurTime;
    private float motionTime;
    /// <summary>
    /// 0 translates along motionDirection and 1000 follows the path; any other value matches
    /// neither branch in Update, so the motion index stays where it is.
    /// </summary>
    private int motionCtlMode;
    private Vector3 motionDirection;
    private float motionSpeed;
    
    //------------ 路径--------------------
    private PathCreator pathCreator;
    private float PathDistanceTravelled;

    //在动作列表中检测交互物体AI
    private int AiControl;
    /// <summary>
    /// Success chance in percent, compared against a roll of 1 to 100.
    /// </summary>
    private int AiSuccess;
    /// <summary>
    /// Interval in seconds between ball checks.
    /// </summary>
    private float maxAiTime = 0.05f;
    private float curAiTime;
    private float AiDistance = 20f;

    /// <summary>
    /// Replaced in InitIt by the list stored for BaseData, which must hold at least one entry
    /// because InitIt reads element 0.
    /// </summary>
    private List<MotionCommandIDDataExtent> motionList = new List<MotionCommandIDDataExtent>();

    //---------------------------------------------------------
    public override void InitIt()
    {
        base.InitIt();
        _beginIt = false;
        if (animator != null)
        {
            animator.SetTrigger("Idle");
        }

        // Both tables are indexed by BaseData; int.Parse throws if AiControl or AiSuccess is not
        // an integer string.
        motionList = EnvAssistResource.MotionCommandIdEx[BaseData];
        AiControl = int.Parse(EnvAssistResource.MotionCommandId[BaseData].AiControl);
        AiSuccess = int.Parse(EnvAssistResource.MotionCommandId[BaseData].AiSuccess);

        motionCurIndex = 0;
        motionMaxCount = motionList.Count;
        curAiTime = 0f;
        
        motionCurTime = 0f;
        // Dividing the time and multiplying the speed by ModeSpeed keeps each motion's distance
        // fixed: Time 2 and Speed 3 at ModeSpeed 2 give 1 second at 6 units per second, which is
        // still 6 units.
        motionTime = motionList[0].Time/UICtlShareData.GetInstance().ModeSpeed;
        motionCtlMode = motionList[0].CtlMode;    
        motionDirection = motionList[0].Direction;
        motionAniName = motionList[0].AniName;
        motionSpeed = motionList[0].Speed*UICtlShareData.GetInstance().ModeSpeed; 
        
        if (animator != null)
        {
            // The animator runs at the same rate, so clips keep pace with the scaled motion
            // timing.
            animator.speed = UICtlShareData.GetInstance().ModeSpeed;
        }
        PathDistanceTravelled = 0f;
    }

    //开启状态
    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginIt = true;
        if (animator != null)
        {
            // Plays the first motion primed by InitIt; later motions set their own trigger in
            // Update.
            animator.SetTrigger(motionAniName);
        }

        // Modes of 1000 and above need a path; this lookup runs when any motion is such a mode.
        if (motionList.Exists(m => m.CtlMode >= 1000))
        {
            // The 5-unit cap is measured to the Path node's position, while the sphere reaches
            // only 1 unit around the prop.
            float minDis = 5f;
            // Cleared first so that, when no path is near, pathCreator is null rather than a path
            // from an earlier run.
            pathCreator = null;
            float currDis;
            Collider[] hitColliders = Physics.OverlapSphere(transform.position, PathDetectionDistance, 1 << 26);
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
        }
    }

    //被击中的状态
    public void StrikeIt(Vector3 hitDirection)
    {
        if (_beginIt)
        {
            // Flattening the hit direction onto the ground plane limits the turn to yaw.
            Vector3 forward = Vector3.ProjectOnPlane(hitDirection.normalized , Vector3.up);
            // Angle gives 0 to 180 degrees, and the cross product's vertical part supplies the
            // sign. A hit along (1,0,0) gives angle 90 and a cross with forward of (0,-1,0), so
            // sign is -1 and the yaw changes by -90.
            float turnAngle = Vector3.Angle(forward , Vector3.forward);
            float sign = Vector3.Dot(Vector3.up, Vector3.Cross(forward, Vector3.forward)) < 0 ? -1 : 1;
            // The turn is added to the current local yaw, not set as an absolute heading.
            transform.localEulerAngles += new Vector3(0f , turnAngle * sign , 0f);
            
            if (animator != null)
            {
                animator.SetTrigger("Die");
            }
        }
        // Cleared even when the prop was not running, so Update does nothing until VisibleBegine
        // runs again.
        _beginIt = false;
    }

    //更新动作速度
    public void UpDateAniSpeed()
    {
        // The motion running now takes the new speed at once.
        motionTime = motionList[motionCurIndex].Time / UICtlShareData.GetInstance().ModeSpeed;
        // Elapsed time is kept. A motion 1 second into a 2-second Time gets motionTime 1 when
        // ModeSpeed goes from 1 to 2, so it ends on the next frame.
        motionSpeed = motionList[motionCurIndex].Speed * UICtlShareData.GetInstance().ModeSpeed;
        if (animator != null)
        {
            animator.speed = UICtlShareData.GetInstance().ModeSpeed;
        }
    }

    //失败状态
    public void FailState()
    {
        if (_beginIt)
        {
            if (animator != null)
            {
                animator.SetTrigger("Fail");
            }
        }
        // Fail plays only while running, but the stop applies either way.
        _beginIt = false;
    }


    public override void Update()
    {
        base.Update();
        if (_beginIt)
        {
            // Mode 0 moves along motionDirection in the prop's local space for motionTime seconds.
            if (motionCtlMode == 0)
            {
                motionCurTime += Time.deltaTime;
                // Elapsed time is checked before moving, so the frame that reaches motionTime
                // switches motions instead of moving.
                if (motionCurTime < motionTime)
                {
                    if (motionDirection != Vector3.zero)
                    {
                        transform.Translate(motionDirection * motionSpeed * Time.deltaTime);
                    }
                }
                else
                {
                    // Reset to 0 rather than reduced by motionTime, so time past the end of a
                    // motion is dropped.
                    motionCurTime = 0f;
                    motionCurIndex += 1;
                    if (motionCurIndex >= motionMaxCount)
                    {
                        // Wrap: with 3 motions, index 2 goes to 3 and is reset to 0, so the list
                        // repeats.
                        motionCurIndex = 0;
                    }

                    motionTime = motionList[motionCurIndex].Time/UICtlShareData.GetInstance().ModeSpeed;
                    // The next motion's mode can differ, so the following frame may take the other
                    // branch.
                    motionCtlMode = motionList[motionCurIndex].CtlMode;
                    motionDirection = motionList[motionCurIndex].Direction;
                    motionAniName = motionList[motionCurIndex].AniName;
                    motionSpeed = motionList[motionCurIndex].Speed * UICtlShareData.GetInstance().ModeSpeed;
                    
                    if (animator != null)
                    {
                        animator.SetTrigger(motionAniName);
                    }
                }
            }
            else if (motionCtlMode == 1000)
            {
                motionCurTime += Time.deltaTime;
                if (motionCurTime < motionTime)
                {
                    // Only InitIt resets PathDistanceTravelled, so a later path motion resumes
                    // where the last one stopped.
                    PathDistanceTravelled += motionSpeed * Time.deltaTime;
                    // The path point is offset by the creator's position before being assigned.
                    transform.position = pathCreator.path.GetPointAtDistance(PathDistanceTravelled,
                        EndOfPathInstruction.Loop) + pathCreator.transform.position;
                }
                else
                {
                    motionCurTime = 0f;
                    motionCurIndex += 1;
                    if (motionCurIndex >= motionMaxCount)
                    {
                        motionCurIndex = 0;
                    }

                    motionTime = motionList[motionCurIndex].Time / UICtlShareData.GetInstance().ModeSpeed;
                    motionCtlMode = motionList[motionCurIndex].CtlMode;
                    motionDirection = motionList[motionCurIndex].Direction;
                    motionAniName = motionList[motionCurIndex].AniName;
                    motionSpeed = motionList[motionCurIndex].Speed * UICtlShareData.GetInstance().ModeSpeed;

                    if (animator != null)
                    {
                        animator.SetTrigger(motionAniName);
                    }
                }
            }

            // Runs even in the frame where a motion just switched, as long as _beginIt is still
            // true.
            if (AiControl == 1)
            {
                curAiTime += Time.deltaTime;
                // With the 0.05-second interval, the sphere query runs about 20 times per second
                // instead of every frame.
                if (curAiTime > maxAiTime)
                {
                    curAiTime = 0f;
                    
                    // Radius 20 on layer 11; when several balls are in range, the order of the
                    // returned colliders decides which one is used.
                    Collider[] hitColliders = Physics.OverlapSphere(transform.position, AiDistance,
                        1 << 11);
                    for (int i = 0; i < hitColliders.Length; i++)
                    {
                        EnvLinkABallTrigger trigger = hitColliders[i].GetComponent<EnvLinkABallTrigger>();
                        if (trigger != null)
                        {
                            if (trigger.TriggerParent)
                            {
                                EnvNodeBase node = trigger.TriggerParent.GetComponent<EnvNodeBase>();
                                if (node != null)
                                {
                                    if (node.PropType == EnvPropType.LinkABall)
                                    {
                                        // Random.Range with ints excludes the top, giving 1 to
                                        // 100; randomValue <= AiSuccess succeeds in AiSuccess of
                                        // 100 cases.
                                        int randomValue = Random.Range(1, 101);

                                        // Stopping here ends all motion and further checks,
                                        // whether or not an animator is attached.
                                        _beginIt = false;
                                        // The ball's x compared with the keeper's x picks which
                                        // trigger means success. With AiSuccess 70, a roll of 70
                                        // plays the success trigger and a roll of 71 plays the
                                        // other one.
                                        if (node.transform.position.x > transform.position.x)
                                        {
                                            if (animator != null)
                                            {
                                                if (randomValue <= AiSuccess)
                                                {
                                                    animator.SetTrigger("LeftPounce");
                                                }
                                                else
                                                {
                                                    animator.SetTrigger("RightPounce");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (animator != null)
                                            {
                                                if (randomValue <= AiSuccess)
                                                {
                                                    animator.SetTrigger("RightPounce");
                                                }
                                                else
                                                {
                                                    animator.SetTrigger("LeftPounce");
                                                }
                                            }
                                        }
                                        // The first ball found is the one dived at.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
