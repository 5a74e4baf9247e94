/*
 * Splash panel shown for MaxTime seconds, timed in Update from ShowIt; it then hides itself and
 * shows the loading panel.
 */
using UnityEngine;

public class MusicFirstPanel : UIBase
{
    private bool _action;
    private float _curTime;
    private const float MaxTime = UICtlGlobal.FirstPanelLoadingTime;
    public override void ShowIt()
    {
        base.ShowIt();
        _curTime = 0;
        _action = true;
    }

    void Update()
    {
        if (!_action)
            return;
        _curTime += Time.deltaTime;
        if (_curTime >= MaxTime)
        {
            // Clearing _action makes the handoff happen once.
            _curTime = 0;
            _action = false;
            HideIt();
            UIManagerCtl.Instance.GetPanel(PanelType.MusicLoadingPanel.ToString()).ShowIt();
        }
    }
}
