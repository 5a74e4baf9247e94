/// <summary>
/// Loads the world tables on every call. On the first call only, it requests the player resource at
/// each world role object's path; the other two plane loaders have empty bodies.
/// </summary>
public class EnvWorldSection
{
    private static bool _initFlag = false;
    public static void InitResource()
    {
        EnvWorldAssistResource.InitResource();

        if (!_initFlag)
        {
            _initFlag = true;
            InitLoadPlaneA_1();
        }
    }

    public static void InitLoadPlaneA_1()
    {

        foreach (var item in EnvWorldAssistResource.WorldRoleObj)
        {
            MusicPlayerRunResource.GetPlayerResource(item.Value.Path);
        }
    }

    public static void InitLoadPlaneA_2()
    {

    }

    public static void InitLoadPlaneA_3()
    {

    }
}
