/*
 * Keeps one static table per kind of world prop, each mapping a string key to a row whose values
 * are all stored as strings. The fields are readonly, so each dictionary object stays the same for
 * the life of the program, though its entries are not fixed.
 */
using System.Collections.Generic;

/// <summary>
/// World prop tables keyed by a prop's BaseData. No level places a prop that reads them, so they
/// are empty.
/// </summary>
public class EnvAssistResource
{
    /// <summary>
    /// Numbers in these rows, such as InitDistance, are held as text and must be parsed before use.
    /// </summary>
    public static readonly Dictionary<string, EnvGoldCoinIDData> GoldCoinId = new Dictionary<string, EnvGoldCoinIDData>();

    public static readonly Dictionary<string, EnvCarIDData> CarId = new Dictionary<string, EnvCarIDData>();

    public static readonly Dictionary<string, EnvGeneratorIDData> GeneratorId = new Dictionary<string, EnvGeneratorIDData>();

    public static readonly Dictionary<string, EnvObstacleActivityDistanceIDData> ObstacleActivityDistanceId = new Dictionary<string, EnvObstacleActivityDistanceIDData>();

    public static readonly Dictionary<string, MotionCommandIDData> MotionCommandId = new Dictionary<string, MotionCommandIDData>();

    /// <summary>
    /// Unlike MotionCommandId, this table maps a key to a list of rows, so one key can carry
    /// several extent entries in order.
    /// </summary>
    public static readonly Dictionary<string, List<MotionCommandIDDataExtent>> MotionCommandIdEx = new Dictionary<string, List<MotionCommandIDDataExtent>>();

    /// <summary>
    /// Same list shape, holding the extent rows of the second kind of motion command.
    /// </summary>
    public static readonly Dictionary<string, List<MotionCommand2IDDataExtent>> MotionCommand2IdEx = new Dictionary<string, List<MotionCommand2IDDataExtent>>();

    public static readonly Dictionary<string, EnvRebornGroupData> RebornGroup = new Dictionary<string, EnvRebornGroupData>();

    public static readonly Dictionary<string, EnvConditionTransferIDData> ConditionTransferId = new Dictionary<string, EnvConditionTransferIDData>();

    public static readonly Dictionary<string, EnvConditionTransferLevelData> ConditionTransferLevel = new Dictionary<string, EnvConditionTransferLevelData>();

    public static readonly Dictionary<string, WayPointGroupData> WaypointGroup = new Dictionary<string, WayPointGroupData>();

    public static readonly Dictionary<string, EnvShaderDeformGroupData> ShaderDeformGroup = new Dictionary<string, EnvShaderDeformGroupData>();

    public static readonly Dictionary<string, EnvShaderDeformIDData> ShaderDeformId = new Dictionary<string, EnvShaderDeformIDData>();

    // Keyed by road mesh name; EnvRoadBase reads it only when roadMesh is set.
    public static readonly Dictionary<string, LightMapList> LightMap = new Dictionary<string, LightMapList>();
}
