/*
 * Parses two JSON tables into dictionaries keyed by ID: world role objects carry a resource path,
 * world assist objects carry a path and an EID. Each loader reads its table through LoadJsonBase
 * and takes the first element of the parsed root as the row list. It keeps only the nested Data
 * object of each row. When LoadDataPath returns null, the loader returns null rather than an empty
 * dictionary.
 */
using System.Collections.Generic;
using PackJson;

public class EnvWorldAssistData
{
    private const string WorldRoleObjPath = "EnvWorldRoleObj";
    private const string WorldAssistObjPath = "EnvWorldAssistObj";

    public static Dictionary<string, WorldRoleObjData> LoadJson_WorldRoleObj()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(WorldRoleObjPath);
        // The null passes straight through, so callers can get a null dictionary as well as an
        // empty one.
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, WorldRoleObjData> dataDic = new Dictionary<string, WorldRoleObjData>();
        // Rows come from the first element of the root, not from the root itself.
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            // The wrapper only pairs ID with Data while parsing; only Data is stored.
            WorldRoleObj data = new WorldRoleObj();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            data.Data.Path = dataJson["Path"].ToString();
            // Dictionary.Add throws on a repeated ID, so one duplicate row stops the whole load.
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, WorldAssistObjData> LoadJson_WorldAssistObj()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(WorldAssistObjPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, WorldAssistObjData> dataDic = new Dictionary<string, WorldAssistObjData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            WorldAssistObj data = new WorldAssistObj();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.EID = dataJson["EID"].ToString();
            // A repeated ID throws here as well; Path and EID are read as strings.
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }
}

/// <summary>
/// Pairs a row's ID with its Data at parse time; the constructor allocates Data so the loader can
/// set its fields directly.
/// </summary>
public class WorldRoleObj
{
    public string ID;
    public WorldRoleObjData Data;
    public WorldRoleObj()
    {
        Data = new WorldRoleObjData();
    }
}

public class WorldRoleObjData
{
    public string Path;
}

public class WorldAssistObj
{
    public string ID;
    public WorldAssistObjData Data;
    public WorldAssistObj()
    {
        Data = new WorldAssistObjData();
    }
}

public class WorldAssistObjData
{
    public string Path;
    public string EID;
}
