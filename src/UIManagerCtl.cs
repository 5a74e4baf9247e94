/*
 * Lazily created singleton that sets up the persistent UI. On first access to Instance, the
 * constructor creates the UI camera and takes its first child as the canvas for all panels. It
 * also keeps the camera and the event system alive across scene loads and applies the stored audio
 * and music switches. Panels are then fetched or released through UIPanelResource, and the audio
 * methods forward to AudioManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UIManagerCtl
{
    private Transform _canvas;      //用于赋值给UI的Canvas
    private static UIManagerCtl _instance = null;
    public static UIManagerCtl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManagerCtl();
            }
            return _instance;
        }
    }

    public UIManagerCtl()
    {
        var uiCamera = UICameraResource.GetUICamera();
        uiCamera.transform.position = Vector3.zero;
        // GetChild(0) throws if the camera prefab has no children, and whatever object is first
        // becomes the parent of every panel.
        _canvas = uiCamera.transform.GetChild(0).transform;         //Camera下的第一个位置必须是Canvas
        Object.DontDestroyOnLoad(uiCamera);
        Object.DontDestroyOnLoad(EventSystemResource.GetEventSystem());
        AudioManagerInit();
    }

    /// <summary>
    /// 返回UI面板
    /// </summary>
    /// <returns>The panel.</returns>
    /// <param name="name">Name.</param>
    public UIBase GetPanel(string name)
    {
        return UIPanelResource.GetUIPanel(name, _canvas);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void ReleaseIt()
    {
        UIPanelResource.ReleaseResource();
    }


    #region 音效
    public void AudioManagerInit()
    {
        UseAudio(MusicPlayerData.Instance.audio);
        UseMusic(MusicPlayerData.Instance.music);
    }

    public void PlayAudio(string name, bool loop = false)
    {
        AudioManager.Instance.PlayAudio(name, loop, 1);
    }

    public void PlayMusic(string name)
    {
        // Stops the current background before starting the new track. The track is looped and gets
        // 0 as the last argument, where PlayAudio passes 1.
        AudioManager.Instance.StopBackGround();
        AudioManager.Instance.PlayAudio(name, true,0);
    }

    public void StopMusic()
    {
        AudioManager.Instance.StopBackGround();
    }

    public void StopAudio()
    {
        AudioManager.Instance.StopAudio();
    }

    public void StopAudio(string name)
    {
        AudioManager.Instance.StopAudio(name);
    }

    public void UseAudio(int flag)
    {
        AudioManager.Instance.UseAudio = flag;
    }

    public void UseMusic(int flag)
    {
        AudioManager.Instance.UseMusic = flag;
    }


    public void AudioListenerState(bool flag)
    {
        AudioManager.Instance.AudioListenerState(flag);
    }
    #endregion

}
