/*
 * Pause overlay during a run. Continue just closes the overlay. Main Panel closes it, hides
 * MusicRunPanel and then shows MusicMainPanel, whose ShowIt restarts the scene and credits
 * earnings.
 */
using System;
using UnityEngine;

public class MusicPausePanel : UIBase {

    private UIButton _btnContinue;
    private UIButton _btnMainPanel;

    public override void CreateIt() {
        base.CreateIt();

        _btnContinue = transform.Find("BtnContinue").gameObject.AddComponent<UIButton>();
        _btnContinue.OnBindEventClick(OnButtonClick);

        _btnMainPanel = transform.Find("BtnMainPanel").gameObject.AddComponent<UIButton>();
        _btnMainPanel.OnBindEventClick(OnButtonClick);
    }

    public void OnButtonClick(GameObject go) {
        if (go.Equals(_btnContinue.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            HideIt();
        }
        else if (go.Equals(_btnMainPanel.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            HideIt();
            UIManagerCtl.Instance.GetPanel("MusicRunPanel").HideIt();
            UIManagerCtl.Instance.GetPanel("MusicMainPanel").ShowIt();
        }
    }

}
