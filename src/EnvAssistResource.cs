using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World prop tables keyed by a prop's BaseData. Props keep the default BaseData "0", so each
/// table a prop reads without a check has a row "0"; tables with no key the code fixes are empty.
/// </summary>
public class EnvAssistResource
{
    public static readonly Dictionary<string, EnvGoldCoinIDData> GoldCoinId = new Dictionary<string, EnvGoldCoinIDData>
    {
        { "0", new EnvGoldCoinIDData { AutoSuck = "0", InitDistance = "10" } },
    };

    public static readonly Dictionary<string, EnvCarIDData> CarId = new Dictionary<string, EnvCarIDData>
    {
        { "0", new EnvCarIDData { Speed = "5", InitDistance = "30", UseFixedDis = "0", FixedTargetDis = "0", FixedLocalDis = "0" } },
    };

    // Row "0" puts a gold coin ("3001") on the generator whenever its spot is empty.
    public static readonly Dictionary<string, EnvGeneratorIDData> GeneratorId = new Dictionary<string, EnvGeneratorIDData>
    {
        { "0", new EnvGeneratorIDData { IdIndex = "3001", BaseData = "0" } },
    };

    // Target speed 30 gives animation speed (30 - 10) * 0.05 = 1, kept within 0.5..2.
    public static readonly Dictionary<string, EnvObstacleActivityDistanceIDData> ObstacleActivityDistanceId = new Dictionary<string, EnvObstacleActivityDistanceIDData>
    {
        { "0", new EnvObstacleActivityDistanceIDData { InitDistance = "10", Rate = "0.05", MinTargetSpeed = "10", MinSpeed = "0.5", MaxSpeed = "2" } },
    };

    public static readonly Dictionary<string, MotionCommandIDData> MotionCommandId = new Dictionary<string, MotionCommandIDData>
    {
        { "0", new MotionCommandIDData { AiControl = "1", AiSuccess = "50" } },
    };

    // The goalkeeper steps right for 1 s, then left for 1 s, and repeats.
    public static readonly Dictionary<string, List<MotionCommandIDDataExtent>> MotionCommandIdEx = new Dictionary<string, List<MotionCommandIDDataExtent>>
    {
        {
            "0", new List<MotionCommandIDDataExtent>
            {
                new MotionCommandIDDataExtent { Time = 1f, CtlMode = 0, Direction = new Vector3(1f, 0f, 0f), AniName = "Idle", Speed = 2f },
                new MotionCommandIDDataExtent { Time = 1f, CtlMode = 0, Direction = new Vector3(-1f, 0f, 0f), AniName = "Idle", Speed = 2f },
            }
        },
    };

    // The physics AI slides right, then left, turning about y.
    public static readonly Dictionary<string, List<MotionCommand2IDDataExtent>> MotionCommand2IdEx = new Dictionary<string, List<MotionCommand2IDDataExtent>>
    {
        {
            "0", new List<MotionCommand2IDDataExtent>
            {
                new MotionCommand2IDDataExtent { Time = 1f, Direction = new Vector3(1f, 0f, 0f), Speed = 2f, Rotation = new Vector3(0f, 1f, 0f), RotSpeed = 90f },
                new MotionCommand2IDDataExtent { Time = 1f, Direction = new Vector3(-1f, 0f, 0f), Speed = 2f, Rotation = new Vector3(0f, 1f, 0f), RotSpeed = 90f },
            }
        },
    };

    public static readonly Dictionary<string, EnvRebornGroupData> RebornGroup = new Dictionary<string, EnvRebornGroupData>
    {
        { "0", new EnvRebornGroupData { Grammar = "0*0*0" } },
    };

    // Row "0" sends to 1 or 2 at random; both need grade 0.
    public static readonly Dictionary<string, EnvConditionTransferIDData> ConditionTransferId = new Dictionary<string, EnvConditionTransferIDData>
    {
        { "0", new EnvConditionTransferIDData { Grammar = "1*2" } },
    };

    public static readonly Dictionary<string, EnvConditionTransferLevelData> ConditionTransferLevel = new Dictionary<string, EnvConditionTransferLevelData>
    {
        { "1", new EnvConditionTransferLevelData { Grade = "0" } },
        { "2", new EnvConditionTransferLevelData { Grade = "0" } },
    };

    // One straight path of three points, 10 apart along -z.
    public static readonly Dictionary<string, WayPointGroupData> WaypointGroup = new Dictionary<string, WayPointGroupData>
    {
        {
            "0", new WayPointGroupData
            {
                Data = new List<WayPointIDData>
                {
                    new WayPointIDData { PosList = "0*0*0|0*0*-10|0*0*-20", RotList = "0*0*0|0*0*0|0*0*0", ActionList = "0|0|0", MarkPath = "0", MarkDegree = "0", MarkSpeed = "0" },
                }
            }
        },
    };

    public static readonly Dictionary<string, EnvShaderDeformGroupData> ShaderDeformGroup = new Dictionary<string, EnvShaderDeformGroupData>();

    public static readonly Dictionary<string, EnvShaderDeformIDData> ShaderDeformId = new Dictionary<string, EnvShaderDeformIDData>();

    // Keyed by road mesh name; EnvRoadBase reads it only when roadMesh is set.
    public static readonly Dictionary<string, LightMapList> LightMap = new Dictionary<string, LightMapList>();
}
