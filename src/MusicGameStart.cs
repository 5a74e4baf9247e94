using UnityEngine;

/// <summary>
/// The first scene's start object: loads the player data and the resources, builds the interface
/// manager and shows the splash panel.
/// </summary>
public class MusicGameStart : MonoBehaviour
{
    void Start()
    {
        EnvConfiguration.InitResource();
        EnvUISection.InitResource();
        EnvWorldSection.InitResource();
        EnvComCaller.InitResource();
        UIManagerCtl.Instance.GetPanel(UICtlGlobal.MusicFirstPanel).ShowIt();
    }
}
