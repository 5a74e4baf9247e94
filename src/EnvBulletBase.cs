/*
 * Drives a pooled bullet. InitIt resets the rigidbody and trails, scales _curSpeed by the shared
 * power value and prepares the shrink tween and the delayed mesh. VisibleBegine launches most
 * bullet types with one velocity change. Update runs per-type behaviour: a magnet pull on nearby
 * boxes, or the trick bullet's self-propelled capture of nearby physics objects. It then runs two
 * timers: the shrink countdown started by GroundIt and the short delay before DelayMeshTf appears.
 * External hit handlers call GroundIt, StrikeIt, ExplosionIt, ChainIt and the GetRidOf methods,
 * and captured objects in goList are recycled on release or range clearing.
 */
using UnityEngine;
using System.Collections.Generic;
using UGUI;

public class EnvBulletBase : EnvItemBase
{
    public float Speed = 100f;
    public bool UseRigbody = true;
    /// <summary>
    /// GroundIt, StrikeIt and GetRidOfStraight use this without checking UseRigbody, so it must be
    /// assigned for any bullet that can reach those calls.
    /// </summary>
    public Rigidbody _rbody;
    private float _curSpeed;
    private const float ExplosionRadiu = 0.3f;
    private const float ExplosionPower = 2000f;
    private const float MagnentRadiu = 0.1f;
    private const float TrickRadiu = 0.7f;
    private const float ChainRadiu = 0.3f;
    /// <summary>
    /// Layer mask shared by every OverlapSphere query in this class.
    /// </summary>
    private const int BlockLayerMask = 4096;
    private const float MagnetPower = 85f;

    private bool _beginFlag = false;
    public Transform _nodeList;
    private Transform _nodeTf;

    /// <summary>
    /// Objects captured by a BulletTrick bullet; the Contains check in Update keeps each one from
    /// being captured twice.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();

    /// <summary>
    /// Shrink countdown: GroundIt sets _useGroundScale, and Update recycles the bullet once
    /// _curGroundScaleTime reaches _tweenDuration.
    /// </summary>
    private bool _useGroundScale;
    private float _curGroundScaleTime;
    private Tween3DScale _tween3DScale;
    private float _tweenDuration;

    /// <summary>
    /// DelayMeshTf is hidden in InitIt and shown after MaxMeshTime (0.05 s) of visible updates.
    /// </summary>
    private bool _useMesh;
    public Transform DelayMeshTf;
    private float _curMeshTime;
    private const float MaxMeshTime = 0.05f;

    /// <summary>
    /// Set by StrikeIt and NormalStrike; once true, GroundIt shrinks the bullet without adding its
    /// bounce.
    /// </summary>
    private bool _firstHit;

    public List<TrailRenderer> TrailList = new List<TrailRenderer>();
    public override void InitIt()
    {
        base.InitIt();
        if (UseRigbody)
        {
            _rbody.velocity = Vector3.zero;
            _rbody.angularVelocity = Vector3.zero;
            _rbody.useGravity = false;
        }
        

        // Speed grows linearly with power, up to double at full power: Speed 100 with curPower 50
        // of MaxPower 100 gives 100 * (1 + 0.5) = 150.
        _curSpeed = Speed * (1f + 1f * UICtlShareData.GetInstance().curPower / UICtlShareData.GetInstance().MaxPower);

        goList.Clear();

        // Requires a child named "Node"; Find returns null otherwise and the next line throws.
        _nodeTf = transform.Find("Node");
        _nodeTf.localEulerAngles = Vector3.zero;
        foreach (TrailRenderer trail in TrailList)
        {
            if (trail != null)
            {
                trail.Clear();
            }
        }

        // Without a Tween3DScale the shrink countdown falls back to 2 seconds.
        _tween3DScale = transform.GetComponent<Tween3DScale>();
        if (_tween3DScale != null)
        {
            _tween3DScale.enabled = false;
            _tweenDuration = _tween3DScale.duration;
        }
        else
        {
            _tweenDuration = 2f;
        }

        _useGroundScale = false;
        _curGroundScaleTime = 0f;

        _useMesh = true;
        _curMeshTime = 0f;
        if (DelayMeshTf)
        {
            DelayMeshTf.gameObject.SetActive(false);
        }

        _firstHit = false;

        _beginFlag = false;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        // Gemini and trick bullets get no launch force here; the trick bullet moves itself by
        // position in Update.
        if (PropType != EnvPropType.BulletGemini && PropType != EnvPropType.BulletTrick)
        {
            if (UseRigbody)
            {
                // VelocityChange ignores mass, and InitIt zeroed the velocity, so the bullet
                // starts at exactly _curSpeed.
                _rbody.AddForce(transform.forward * _curSpeed, ForceMode.VelocityChange);
            }       
        }
        _beginFlag = true;
    }


    public void GroundIt()
    {
        // Repeated ground contacts start the shrink only once, because the flag stays set until
        // the countdown in Update recycles the bullet.
        if (_useGroundScale == false)
        {
            _curGroundScaleTime = 0f;
            if (_tween3DScale != null)
            {
                _tween3DScale.enabled = false;
                _tween3DScale.Stop();
                _tween3DScale.from = transform.localScale;
                _tween3DScale.to = Vector3.one * MagnentRadiu;
                _tween3DScale.ResetToBeginning();
                _tween3DScale.enabled = true;
            }

            if (_firstHit == false)
            {
                // Mirrors the vertical part of the bullet's facing and adds half its speed as a
                // velocity change: at _curSpeed 150 the bounce adds 75 along the mirrored
                // direction.
                Vector3 bounceDirection = transform.forward;
                bounceDirection.y *= -1f;
                _curSpeed = _curSpeed / 2f;
                _rbody.AddForce(bounceDirection * _curSpeed, ForceMode.VelocityChange);
            }
   
            _useGroundScale = true;
        }
    }

    public void StrikeIt()
    {
        _firstHit = true;

        // Mirrors the z part of the facing and halves the stored speed on each call, so repeated
        // strikes add 75, then 37.5, starting from 150.
        Vector3 reflectDirection = transform.forward;
        reflectDirection.z *= -1f;
        _curSpeed = _curSpeed / 2f;
        _rbody.AddForce(reflectDirection * _curSpeed, ForceMode.VelocityChange);
    }

    public void NormalStrike()
    {
        _firstHit = true;
    }


    public void ExplosionIt()
    {
        EnvSectionAssist.PlayEffect("9915", transform.position);

        // The position is copied before recycling so the sphere query still uses where the bullet
        // was.
        Vector3 v3Pos = transform.position;
        EnvSection.PropRecycle(gameObject);
        List<EnvPhysicsBoxBase> rbodyList = new List<EnvPhysicsBoxBase>();
        Collider[] colArr = Physics.OverlapSphere(v3Pos, ExplosionRadiu, BlockLayerMask);
        foreach (Collider col in colArr)
        {
            EnvPhysicsBoxTrigger envBoxTrigger = col.GetComponent<EnvPhysicsBoxTrigger>();
            if (envBoxTrigger != null && envBoxTrigger.TriggerParent)
            {
                EnvPhysicsBoxBase envPhysicsBoxBase = envBoxTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
                if (envPhysicsBoxBase != null)
                {
                    // Only these nine box types are affected, and there is no duplicate check, so
                    // a box reached through two trigger colliders is added twice and pushed twice.
                    if (envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxWhite || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBrown || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBlue
                    || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxGreen || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxRed || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxYellow
                    || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxOrange || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxStone || envPhysicsBoxBase.PropType == EnvPropType.physicsBoxTranslucent)
                    {
                        rbodyList.Add(envPhysicsBoxBase);
                    }
                }
            }
        }

        for (int i = 0; i < rbodyList.Count; i++)
        {
            // Every collected box is expected to carry a Rigidbody, since GetComponent's result is
            // used directly.
            rbodyList[i].GetComponent<Rigidbody>().AddExplosionForce(ExplosionPower, v3Pos, ExplosionRadiu);
        }
    }

    public void GetRidOfStraight()
    {
        // Reparents through EnvSection.PropParent, then adds another forward velocity change at
        // the current speed.
        EnvSection.PropParent(gameObject);
        _rbody.AddForce(transform.forward * _curSpeed, ForceMode.VelocityChange);
    }

    public void GetRidOfReflection()
    {
        EnvSection.PropParent(gameObject);
        StrikeIt();
    }

    public void DisappearIt()
    {
        EnvSection.PropRecycle(gameObject);
    }

    /// <summary>
    /// Finds the box type of the struck object and then makes every box of that same type within
    /// ChainRadiu of the bullet disappear. If go is not one of the nine box types, tType stays
    /// Empty and nothing happens.
    /// </summary>
    public void ChainIt(GameObject go)
    {
        EnvPhysicsBoxTrigger tCurTrigger = go.GetComponent<EnvPhysicsBoxTrigger>();
        EnvPropType tType = EnvPropType.Empty;
        if (tCurTrigger != null && tCurTrigger.TriggerParent)
        {
            EnvPhysicsBoxBase envPhysicsBoxBase = tCurTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
            if (envPhysicsBoxBase != null)
            {
                if (envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxWhite || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBrown || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBlue
                    || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxGreen|| envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxRed || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxYellow
                    || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxOrange || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxStone || envPhysicsBoxBase.PropType == EnvPropType.physicsBoxTranslucent)
                {
                    tType = envPhysicsBoxBase.PropType;
                }
            }
        }

        List<EnvPhysicsBoxBase> physicsBoxList = new List<EnvPhysicsBoxBase>();
        if (tType != EnvPropType.Empty)
        {
            // The sphere is centred on the bullet, not on the struck box.
            Collider[] colArr = Physics.OverlapSphere(transform.position, ChainRadiu, BlockLayerMask);
            foreach (Collider col in colArr)
            {
                EnvPhysicsBoxTrigger envBoxTrigger = col.GetComponent<EnvPhysicsBoxTrigger>();
                if (envBoxTrigger != null && envBoxTrigger.TriggerParent)
                {
                    EnvPhysicsBoxBase envPhysicsBoxBase = envBoxTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
                    if (envPhysicsBoxBase != null && envPhysicsBoxBase.PropType == tType)
                    {
                        physicsBoxList.Add(envPhysicsBoxBase);
                    }
                }
            }
        }

        foreach (EnvPhysicsBoxBase env in physicsBoxList)
        {
            env.ChainDisappear(transform.position);
        }
    }

    public void UseRigidbodyGravity()
    {
        if (UseRigbody)
        {
            _rbody.useGravity = true;
        }      
    }

    public override void Update()
    {
        base.Update();

        if (_beginFlag)
        {
            if (PropType == EnvPropType.BulletMagnet)
            {
                // Every frame, each qualifying box within MagnentRadiu receives a vector of length
                // MagnetPower (85) pointing from the box toward the bullet.
                Collider[] colArr = Physics.OverlapSphere(transform.position, MagnentRadiu, BlockLayerMask);
                foreach (Collider col in colArr)
                {
                    EnvPhysicsBoxTrigger envBoxTrigger = col.GetComponent<EnvPhysicsBoxTrigger>();
                    if (envBoxTrigger != null && envBoxTrigger.TriggerParent)
                    {
                        EnvPhysicsBoxBase envPhysicsBoxBase = envBoxTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
                        if (envPhysicsBoxBase != null)
                        {
                            if (envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxWhite || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBrown || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxBlue
                            || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxGreen || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxRed || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxYellow
                            || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxOrange || envPhysicsBoxBase.PropType == EnvPropType.PhysicsBoxStone || envPhysicsBoxBase.PropType == EnvPropType.physicsBoxTranslucent)
                            {
                                envPhysicsBoxBase.MangentIt(MagnetPower * (transform.position - envPhysicsBoxBase.transform.position).normalized );
                            }
                        }
                    }
                }
            }
            else if (PropType == EnvPropType.BulletTrick)
            {
                // The trick bullet moves by transform rather than physics, at _curSpeed units per
                // second.
                transform.position += transform.forward * _curSpeed * Time.deltaTime;
                _nodeTf.Rotate(UICtlGlobal.BulletTrickRotV3);

                Collider[] colArr = Physics.OverlapSphere(transform.position, TrickRadiu, BlockLayerMask);
                foreach (Collider col in colArr)
                {
                    // The trick bullet captures EnvPhysics2Base objects through
                    // EnvPhysicsBaseTrigger, not the box types used by the other queries.
                    EnvPhysicsBaseTrigger envBaseTrigger = col.GetComponent<EnvPhysicsBaseTrigger>();
                    if (envBaseTrigger != null && envBaseTrigger.TriggerParent)
                    {
                        EnvPhysics2Base envPhysics2Base = envBaseTrigger.TriggerParent.GetComponent<EnvPhysics2Base>();
                        if (envPhysics2Base != null && !goList.Contains(envPhysics2Base.gameObject))
                        {
                            if (_nodeList != null)
                            {
                                // Parenting under _nodeList is what ReleaseIt later checks before
                                // recycling a captured object.
                                envPhysics2Base.transform.SetParent(_nodeList);
                            }                      
                            envPhysics2Base.BlackHoleIt();
                            goList.Add(envPhysics2Base.gameObject);
                        }
                    }
                }

            }

            if (_useGroundScale)
            {
                _curGroundScaleTime += Time.deltaTime;
                if (_curGroundScaleTime >= _tweenDuration)
                {
                    _curGroundScaleTime = 0f;
                    _useGroundScale = false;
                    EnvSection.PropRecycle(gameObject);
                }
            }

            if (_useMesh)
            {
                _curMeshTime += Time.deltaTime;
                if (_curMeshTime>= MaxMeshTime)
                {
                    _useMesh = false;
                    _curMeshTime = 0f;
                    if (DelayMeshTf)
                    {
                        DelayMeshTf.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    public override void ReleaseIt()
    {
        base.ReleaseIt();
        // Only captured objects that are still direct children of _nodeList are recycled, and none
        // are recycled when _nodeList is null; the list is cleared in every case.
        for (int i = goList.Count - 1; i >= 0; i--)
        {
            if (_nodeList != null)
            {
                for (int j = 0, lenJ = _nodeList.childCount; j < lenJ; j++)
                {
                    if (_nodeList.GetChild(j).gameObject.gameObject.Equals(goList[i]))
                    {
                        EnvSection.PropRecycle(goList[i]);
                        break;
                    }
                }
            }
        }
        goList.Clear();
    }

    public override void RangeClearingIt()
    {
        base.RangeClearingIt();
        // Unlike ReleaseIt, this recycles every captured object regardless of its current parent.
        for (int i = goList.Count - 1; i >= 0; i--)
        {
            EnvSection.PropRecycle(goList[i]);
        }
        goList.Clear();
    }
}
