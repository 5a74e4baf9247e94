/*
 * Caches the two world-object tables from EnvWorldAssistData in static fields, loading each on
 * first access through its property or InitResource. Null marks a table as unloaded, so a table
 * whose loader returns null is loaded again on every later access.
 */
using System.Collections.Generic;

public class EnvWorldAssistResource
{
    private static Dictionary<string, WorldRoleObjData> _worldRoleObj = null;
    public static Dictionary<string, WorldRoleObjData> WorldRoleObj
    {
        get
        {
            LoadWorldRoleObj();
            return _worldRoleObj;
        }
    }

    private static Dictionary<string, WorldAssistObjData> _worldAssistObj;
    public static Dictionary<string, WorldAssistObjData> WorldAssistObj
    {
        get
        {
            LoadWorldAssistObj();
            return _worldAssistObj;
        }
    }

    public static void InitResource()
    {
        LoadWorldRoleObj();
        LoadWorldAssistObj();
    }

    private static void LoadWorldRoleObj()
    {
        if (_worldRoleObj == null)
        {
            _worldRoleObj = EnvWorldAssistData.LoadJson_WorldRoleObj();
        }
    }

    private static void LoadWorldAssistObj()
    {
        if (_worldAssistObj == null)
        {
            _worldAssistObj = EnvWorldAssistData.LoadJson_WorldAssistObj();
        }
    }
}
