/*
 * Moves a physics prop through a looping list of timed moves and spins read for its BaseData key,
 * then shrinks it away and returns it to the pool. InitIt loads the list, fetches the tweens,
 * collider, rigidbody and child Node, and restores collider and gravity. VisibleBegine starts the
 * cycle. ScaleIt and BlackHoleIt start a shrink, and Update counts out the tween's duration before
 * handing the object to EnvSection.PropRecycle.
 */
using System.Collections.Generic;
using UGUI;
using UnityEngine;

public class EnvAiPhysics : EnvPhysics2Base
{
    private bool _beginIt;

    //---------动作部分------------
    private int motionCurIndex;
    private int motionMaxCount;
    private float motionCurTime;
    private float motionTime;
    private Vector3 motionDirection;
    private float motionSpeed;
    private Vector3 motionRotation;
    private float motionRotSpeed;

    private float _curScaleTime;
    private Tween3DScale _tween3DScale;
    private Tween3DPosition _tween3DPosition;
    private float _tweenDuration;
    private bool _useScale;
    private Collider _collider;
    private Transform _nodeTf;
    private Rigidbody _rigidbody;

    private List<MotionCommand2IDDataExtent> motionList = new List<MotionCommand2IDDataExtent>();

    public override void InitIt()
    {
        base.InitIt();
        _beginIt = false;
        // The list needs at least one entry, since the first motion is read right away.
        motionList = EnvAssistResource.MotionCommand2IdEx[BaseData];

        motionCurIndex = 0;
        motionMaxCount = motionList.Count;
        motionCurTime = 0f;
        // Times and speeds are used as stored, with no mode speed scaling.
        motionTime = motionList[motionCurIndex].Time;
        motionDirection = motionList[motionCurIndex].Direction;
        motionSpeed = motionList[motionCurIndex].Speed;
        motionRotation = motionList[motionCurIndex].Rotation;
        motionRotSpeed = motionList[motionCurIndex].RotSpeed;

        _tween3DPosition = transform.GetComponent<Tween3DPosition>();
        // Both tweens start disabled, so nothing animates until a shrink begins.
        _tween3DPosition.enabled = false;

        _tween3DScale = transform.GetComponent<Tween3DScale>();
        _tween3DScale.enabled = false;
        // The shrink countdown in Update uses this duration, read once here.
        _tweenDuration = _tween3DScale.duration;

        _curScaleTime = 0f;
        _useScale = false;

        _collider = transform.GetComponent<Collider>();
        // Re-enabled here because BlackHoleIt turns the collider and gravity off before the prop
        // is recycled.
        _collider.enabled = true;

        _rigidbody = transform.GetComponent<Rigidbody>();
        _rigidbody.useGravity = true;
        
        _nodeTf = transform.Find("Node");
        // A child named Node must exist; its rotation is zeroed on each init.
        _nodeTf.localEulerAngles = Vector3.zero;
    }

    //开启状态
    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginIt = true;
    }


    public override void Update()
    {
        base.Update();

        if (_beginIt)
        {
            motionCurTime += Time.deltaTime;
            if (motionCurTime < motionTime)
            {
                if (motionDirection != Vector3.zero)
                {
                    // Moves in parent space by adding to localPosition, while Rotate spins around
                    // the prop's own axes.
                    transform.localPosition += motionDirection * motionSpeed * Time.deltaTime;
                }

                if (motionRotation != Vector3.zero)
                {
                    transform.Rotate(motionRotation * motionRotSpeed * Time.deltaTime);
                }
            }
            else
            {
                // After the last entry the index returns to 0, so the moves repeat.
                motionCurTime = 0f;
                motionCurIndex += 1;
                if (motionCurIndex >= motionMaxCount)
                {
                    motionCurIndex = 0;
                }

                motionTime = motionList[motionCurIndex].Time;
                motionDirection = motionList[motionCurIndex].Direction;
                motionSpeed = motionList[motionCurIndex].Speed;
                motionRotation = motionList[motionCurIndex].Rotation;
                motionRotSpeed = motionList[motionCurIndex].RotSpeed;
            }
        }

        // Runs independently of _beginIt, so a shrink started before VisibleBegine still ends in
        // recycling.
        if (_useScale)
        {
            _curScaleTime += Time.deltaTime;
            // A 0.5-second tween recycles on the first frame where the summed frame times reach
            // 0.5.
            if (_curScaleTime >= _tweenDuration)
            {
                _curScaleTime = 0f;
                _useScale = false;
                
                EnvSection.PropRecycle(gameObject);
            }
        }
    }

    public void ScaleIt()
    {
        // The flag stops a second call from restarting the shrink from the already smaller scale.
        if (!_useScale)
        {
            _useScale = true; 
            _tween3DScale.from = transform.localScale;
            _tween3DScale.to = Vector3.one * 0.1f;
            _tween3DScale.enabled = true;
        }
    }

    public override void BlackHoleIt()
    {
        base.BlackHoleIt();
        if (!_useScale)
        {
            // Unlike ScaleIt, this also stops the prop colliding and falling, and slides it to its
            // parent's origin while it shrinks.
            _collider.enabled = false;
            _rigidbody.useGravity = false;
            
            _useScale = true;
            _tween3DScale.from = transform.localScale;
            _tween3DScale.to = Vector3.one*0.1f;
            _tween3DScale.enabled = true;
            
            _tween3DPosition.from = transform.localPosition;
            _tween3DPosition.to = Vector3.zero;
            _tween3DPosition.enabled = true;
        }
    }
}
