/*
 * Keeps the Communication object obtained from EnvComResource; GetCom returns null until
 * InitResource has run.
 */
using UnityEngine;

public class EnvComCaller
{
    private static Communication _com;
    /// <summary>
    /// 初始化环境资源
    /// </summary>
    public static void InitResource()
    {
        EnvComResource.Init();
        _com = EnvComResource.GetCom(null);
    }

    /// <summary>
    /// 获取网络对象资源
    /// </summary>
    public static Communication GetCom()
    {
        return _com;
    }
}
