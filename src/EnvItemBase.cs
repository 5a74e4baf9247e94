/*
 * Base for environment items. Update polls the distance to TargetPos every 0.1 s and calls
 * VisibleBegine once the target comes within InitDistance. After that it stops polling until the
 * next InitIt. LateUpdate raycasts straight down against the ground mask every 0.3 s and recycles
 * the item when no ground is found within 220 units. Subclasses that override Update call
 * base.Update to keep the visibility trigger.
 */
using UnityEngine;

public class EnvItemBase :EnvNodeBase
{
    public float InitDistance = 10f;
    public bool UseOneTime = true;
    private readonly Vector3 _rayCheckOffset = EnvSectionGlobalData.GroundCheckOffset;
    private readonly float _rayCheckDistance = 220f;
    private const int GroundLayerMask = 8192;

    private bool _initFlag = false;
    private float _distanceVisible;

    private float _curVisibleTime;
    private const float MaxVieibleTime = 0.1f;

    private float _curCheckTime;
    private const float MaxCheckTime = 0.3f;

    public override void InitIt()
    {
        base.InitIt();
        _initFlag = false;
        _curVisibleTime = 0f;

        _curCheckTime = 0f;
    }

    public virtual void Update()
    {
        if (!_initFlag)
        {
            _curVisibleTime += Time.deltaTime;
            if (_curVisibleTime< MaxVieibleTime)
            {
                return;
            }
             
            _curVisibleTime = 0f;

            // TargetPos is zero after InitIt until UpdateLogic runs, so an early check measures
            // the distance from the world origin.
            _distanceVisible = Vector3.Distance(TargetPos, transform.position);
            if (_distanceVisible < InitDistance)
            {
                _initFlag = true;
                VisibleBegine();
            }
        }

    }


    private void LateUpdate()
    {
        _curCheckTime += Time.deltaTime;
        if (_curCheckTime< MaxCheckTime)
        {
            return;
        }
        _curCheckTime = 0f;

        // The ray starts at the item's position plus GroundCheckOffset.
        if (!Physics.Raycast(transform.position + _rayCheckOffset, Vector3.down, _rayCheckDistance, GroundLayerMask))
        {
            EnvSection.PropRecycle(gameObject);
        }
    }


}
