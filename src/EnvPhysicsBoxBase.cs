/*
 * Runs a physics box through its possible ends: shrinking away, being drawn off by a black hole,
 * exploding, vanishing after a delay, or being pushed by a magnet. InitIt resets the rigidbody,
 * both tweens, the collider and the translucent parts, and needs those components plus a child
 * named Node. ScaleIt and BlackHoleIt both start the shrink tween and set _useScale, which blocks
 * a second start. Update then recycles the box once the tween's duration has passed. ExplosionIt
 * recycles the box, pushes nearby ordinary boxes and sets off nearby red boxes in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UGUI;
using UnityEngine;

/// <summary>
/// 物理箱体(全意义不受控制)
/// </summary>
public class EnvPhysicsBoxBase : EnvPhysics2Base
{
    
    private bool _beginScaleAni;
    private Rigidbody _rigidbody;
    private const float ExplosionRadiu = 10; // 爆炸半径
    private const float ExplosionPower = 5000; // 爆炸力度
    private float _beginScaleDistance = 1; // 开始缩放距离
    private float _curScaleTime;
    private float _scaleMini = 0.1f; // 最小比例
    private Tween3DScale _tween3DScale;
    private Tween3DPosition _tween3DPosition;
    private float _tweenDuration;
    private bool _useScale;
    private Collider _collider;
    private float _recycleHeight = 0.1f;
    private Transform _nodeTf;
    public Transform TranslucentTf; // 半透明计数器
    public Transform TranslucentEffect; // 半透明爆炸特效

    public override void InitIt()
    {
        base.InitIt();
        _rigidbody = transform.GetComponent<Rigidbody>();
        _rigidbody.velocity = Vector3.zero;
        _rigidbody.useGravity = true;
        _tween3DPosition = transform.GetComponent<Tween3DPosition>();
        _tween3DPosition.enabled = false;
        _tween3DScale = transform.GetComponent<Tween3DScale>();
        _tween3DScale.enabled = false;
        // Cached so Update can recycle the box when the shrink tween would finish.
        _tweenDuration = _tween3DScale.duration;
        _curScaleTime = 0;
        _useScale = false;
        _collider = transform.GetComponent<Collider>();
        _collider.enabled = true;

        if (TranslucentTf != null)
        {
            TranslucentTf.gameObject.SetActive(true);
        }

        if (TranslucentEffect != null)
        {
            TranslucentEffect.gameObject.SetActive(false);
        }

        _nodeTf = transform.Find("Node");
        _nodeTf.localEulerAngles = Vector3.zero;
    }

    public override void Update()
    {
        base.Update();
        if (_useScale)
        {
            _curScaleTime += Time.deltaTime;
            // For example, with a 0.5 s tween the box is returned to the pool on the first frame
            // at or after 0.5 s.
            if (_curScaleTime >= _tweenDuration)
            {
                _curScaleTime = 0;
                _useScale = false;
                EnvSection.PropRecycle(gameObject); // 物理箱体缩放到一定时间回收
            }
        }
    }

    /// <summary>
    /// 缩放
    /// </summary>
    public void ScaleIt()
    {
        if (!_useScale)
        {
            _useScale = true;
            // Disabling, stopping and resetting before re-enabling makes the tween replay from the
            // current scale down to 0.1 instead of continuing an earlier run.
            _tween3DScale.enabled = false;
            _tween3DScale.Stop();
            _tween3DScale.from = transform.localScale;
            _tween3DScale.to = Vector3.one * _scaleMini;
            _tween3DScale.ResetToBeginning();
            _tween3DScale.enabled = true;
        }
    }
    
    /// <summary>
    /// 黑洞吸除
    /// </summary>
    public override void BlackHoleIt()
    {
        base.BlackHoleIt();
        if (!_useScale)
        {
            //黑洞吸除
            _collider.enabled = false;
            _rigidbody.useGravity = false;
            _useScale = true;

            _tween3DScale.from = transform.localScale;
            _tween3DScale.to = Vector3.one * _scaleMini;
            _tween3DScale.ResetToBeginning();
            _tween3DScale.enabled = true;

            _tween3DPosition.enabled = false;
            _tween3DPosition.Stop();
            _tween3DPosition.from = transform.localPosition;
            _tween3DPosition.to = Vector3.zero;
            _tween3DPosition.ResetToBeginning();
            _tween3DPosition.enabled = true;
        }
    }

    /// <summary>
    /// 普颜色执行
    /// </summary>
    public void NormalIt()
    {
        // 播放爆怎么声音
        UIManagerCtl.Instance.PlayAudio("tank2", false);
    }

    /// <summary>
    /// 透明颜色执行
    /// </summary>
    public void TranslucentIt()
    {
        // 播放爆怎么声音
        UIManagerCtl.Instance.PlayAudio("tank3", false);
    }

    /// <summary>
    /// 爆炸
    /// </summary>
    public void ExplosionIt()
    {
        EnvSectionAssist.PlayEffect("9916", transform.position); // 加载爆炸特效

        // 播放爆怎么声音
        UIManagerCtl.Instance.PlayAudio("tank4", false);

        // Captured before recycling so the blast centre stays at the box's last position.
        var explosionPos = transform.position;
        EnvSection.PropRecycle(gameObject); // 自己回收

        List<EnvPhysicsBoxBase> physicsBoxList = new List<EnvPhysicsBoxBase>();
        List<EnvPhysicsBoxBase> explosionBoxList = new List<EnvPhysicsBoxBase>();
        // Searches layer 12 within radius 10; each hit is mapped through its trigger's
        // TriggerParent to a box.
        var colliders = Physics.OverlapSphere(explosionPos, ExplosionRadiu, 1 << 12);
        foreach (var c in colliders)
        {
            var boxTrigger = c.GetComponent<EnvPhysicsBoxTrigger>();
            if (boxTrigger != null && boxTrigger.TriggerParent)
            {
                var physicsBox = boxTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
                if (physicsBox != null)
                {
                    // Ordinary coloured, stone and translucent boxes only receive force; red boxes
                    // go to the chain list instead.
                    if (physicsBox.PropType is EnvPropType.PhysicsBoxWhite or EnvPropType.PhysicsBoxBrown or EnvPropType.PhysicsBoxBlue or EnvPropType.PhysicsBoxGreen or EnvPropType.PhysicsBoxYellow or EnvPropType.PhysicsBoxOrange or EnvPropType.PhysicsBoxStone or EnvPropType.physicsBoxTranslucent)
                    {
                        physicsBoxList.Add(physicsBox);
                        continue;
                    }
                }

                if (physicsBox != null && physicsBox.PropType == EnvPropType.PhysicsBoxRed) // 爆炸箱
                {
                    explosionBoxList.Add(physicsBox);
                }
            }
        }

        for (int i = 0; i < physicsBoxList.Count; i++)
        {
            // A force of 5000 that falls off across the 10-unit radius around the blast centre.
            physicsBoxList[i].GetComponent<Rigidbody>()
                .AddExplosionForce(ExplosionPower, explosionPos, ExplosionRadiu);
        }

        for (int i = 0; i < explosionBoxList.Count; i++)
        {
            // Chains recursively; a recycled box drops out of later searches, which ends the
            // chain, and one that an earlier box in this list already set off is skipped.
            if (explosionBoxList[i].gameObject.activeSelf)
            {
                explosionBoxList[i].ExplosionIt();
            }
        }
    }

    /// <summary>
    /// 连爆消失
    /// </summary>
    public void ChainDisappear(Vector3 center)
    {
        if (PropType == EnvPropType.physicsBoxTranslucent)
        {
            if (TranslucentTf != null)
            {
                TranslucentTf.gameObject.SetActive(false);
            }

            if (TranslucentEffect != null)
            {
                TranslucentEffect.gameObject.SetActive(true);
            }
        }

        // The delay grows with distance at 0.3 units per second; for example, a box 3 units from
        // the centre disappears after 10 s.
        StartCoroutine(DisappearTime(Vector3.Distance(center, transform.position) / 0.3f));
    }

    private IEnumerator DisappearTime(float time)
    {
        yield return new WaitForSeconds(time);
        EnvSection.PropRecycle(gameObject); // 自己回收
    }

    /// <summary>
    /// 磁铁吸引
    /// </summary>
    public void MangentIt(Vector3 directionNormalizedPower)
    {
        // The vector is applied as the force itself, so the caller sets both its direction and its
        // strength.
        _rigidbody.AddForce(directionNormalizedPower);
    }
}
