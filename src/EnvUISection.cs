/*
 * Startup hook that runs the init routines of the UI data tables, the ScriptableObject cache,
 * UIRoleObjResource and UIAssistRoleObjResource in that order. Each call runs all four again.
 */
using UnityEngine;

public class EnvUISection
{
    private static bool _initFlag = false;

    public static void InitResource()
    {
        EnvUIAssistResource.InitResource();
        EnvGameResLoadResource.InitResource();
        UIRoleObjResource.InitResource();
        UIAssistRoleObjResource.InitResource();

        if (!_initFlag)
        {
            _initFlag = true;
        }
    }

    public static void InitLoadPlanA_1()
    {

    }
    public static void InitLoadPlanA_2()
    {

    }
    public static void InitLoadPlanA_3()
    {

    }
    public static void InitLoadPlanA_4()
    {

    }
}
