/*
 * Spawns a prop from EnvAssistResource.GeneratorId data, keyed by BaseData, at its position plus
 * OffV3 whenever its small sensing sphere is empty. Update runs the check every four seconds
 * through SenseHeartbeat.
 */
using UnityEngine;

/// <summary>
/// 道具发生器
/// </summary>
public class EnvPropGenerator : EnvItemBase
{
    public Vector3 OffV3;
    private EnvGeneratorIDData _gData;

    #region 自查

    private readonly float _senseDistance = 0.5f; // 检测半径
    private float _curGeneratorTime; // 当前生成时间
    private readonly float _maxGeneratorTime = 4f; // 最大生成时间

    #endregion

    public override void InitIt()
    {
        base.InitIt();
        _curGeneratorTime = 0;
        _gData = EnvAssistResource.GeneratorId[BaseData];
    }

    private void Update()
    {
        _curGeneratorTime += Time.deltaTime;
        // The timer resets at each check, so checks come at most once every 4 s.
        if (_curGeneratorTime > _maxGeneratorTime)
        {
            _curGeneratorTime = 0;
            SenseHeartbeat();
        }
    }

    // 自检
    private void SenseHeartbeat()
    {
        // Searches layer 11 within 0.5 units; a spawn happens only on an empty result, so a prop
        // still in place blocks the next one.
        Collider[] c = Physics.OverlapSphere(transform.position, _senseDistance, 1 << 11);
        if (c.Length < 1)
        {
            GeneratorProp();
        }
    }

    public override void GeneratorProp()
    {
        base.GeneratorProp();
        EnvSection.CreateProp(_gData.IdIndex, _gData.BaseData, transform.position + OffV3);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, _senseDistance);
    }
}
