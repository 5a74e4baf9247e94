/*
 * Lazily created singleton that calls methods on the current Android activity, reached through
 * UnityPlayer's currentActivity. Every Java call is wrapped in a try block, so an exception is
 * printed to the console and the method carries on with its preset value. This includes a failed
 * lookup that leaves the activity null. Both flags are 0, which routes quit and message requests
 * to the real calls rather than the simulation calls.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class SystemAndroidCaller
{
    private static int MessageSimulationFlag = 0;//消息模拟测试
    private static int QuitSimulationFlag = 0;//关闭模拟测试
    private SystemAndroidCaller()
    {
        try
        {
            mJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // If this throws, mJavaObject stays null; later calls then throw
            // NullReferenceException, which their catch blocks print.
            mJavaObject = mJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static SystemAndroidCaller Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SystemAndroidCaller();
            }
            return _instance;
        }
    }

    private AndroidJavaClass mJavaClass;
    private AndroidJavaObject mJavaObject;

    private static SystemAndroidCaller _instance;

    //退出游戏
    public void QuitGame()
    {
        if (QuitSimulationFlag == 0)
        {
            ShowQuitPanel();
        }
        else
        {
            QuitGameSimulation();
        }
    }

    //显示退出
    public void ShowQuitPanel()
    {
        // Starts at 0, so a failed call shows MusicExitPanel just as a returned 0 does.
        int quitFlag = 0;
        try
        {
            quitFlag = mJavaObject.Call<int>("QuitGameCtr");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }

        // Any nonzero answer asks the activity to quit instead of showing the in-game panel.
        if (quitFlag == 0)
        {
            UIManagerCtl.Instance.GetPanel("MusicExitPanel").ShowIt();
        }
        else
        {
            try
            {
                mJavaObject.Call("QuitGame");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    //退出游戏--测试
    private void QuitGameSimulation()
    {
        try
        {
            mJavaObject.Call("QuitSimulation");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    //震动
    public void Shake()
    {
        try
        {
            mJavaObject.Call("Shake");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    /// <summary>
    ///退出游戏选择 int返回值
    /// </summary>
    /// <returns></returns>
    public int ADButton()
    {
        // 1 is returned when the call fails.
        int returnValue = 1;
        try
        {
            returnValue = mJavaObject.Call<int>("ADButton");
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }

        return returnValue;
    }

    /// <summary>
    /// 发送消息通知
    /// </summary>
    /// <param name="str"></param>
    public void MessageNotification(string str)
    {
        if (MessageSimulationFlag == 0)
        {
            try
            {
                // The string is passed unchanged as the single Java argument.
                mJavaObject.Call("MessageNotification", str);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        else
        {
            MessageSimulation(str);
        }
    }

    /// <summary>
    /// 消息通知
    /// </summary>
    /// <param name="str"></param>
    public void MessageSimulation(string str)
    {
        try
        {
            mJavaObject.Call("MessageSimulation", str);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }
}
