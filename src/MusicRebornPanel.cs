/*
 * Loss screen for a run that shows how far the player got. From section 2 on, it offers a reborn
 * button and reveals the restart button only after a countdown. The reborn click only sends a
 * notification, and the run resumes when BuySuccess is called from outside. Restart closes the
 * panel and returns to the main panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MusicRebornPanel : UIBase {

    private UIButton _btnReborn;
    private UIButton _btnRestart;
    private Text _progressTxt;

    private float _curCountDownTime = 0;
    private float MaxCountDownTime = UICtlGlobal.RebornPanelCountDownTime;

    private bool _useCountDown;

    public Animator CountDownAni;

    public override void CreateIt() {
        base.CreateIt();

        _btnReborn = transform.Find("BtnGroup/BtnReborn").gameObject.AddComponent<UIButton>();
        _btnReborn.OnBindEventClick(OnButtonClick);

        _btnRestart = transform.Find("BtnGroup/BtnRestart").gameObject.AddComponent<UIButton>();
        _btnRestart.OnBindEventClick(OnButtonClick);

        _progressTxt = transform.Find("Progress/Txt").GetComponent<Text>();
    }

    public override void ShowIt() {
        base.ShowIt();

        UIManagerCtl.Instance.PlayAudio("lose");

        _curCountDownTime = 0;

        // Progress percent is truncated toward zero; section 3 of 8 shows "37". Multiplying by
        // 100d first keeps the division in floating point.
        _progressTxt.text = ((int)(100d * UICtlShareData.GetInstance().curSection / UICtlShareData.GetInstance().maxSection)).ToString();

        // Before section 2 there is no reborn offer, and restart shows at once. From section 2 on,
        // reborn shows and restart waits for the countdown.
        if (UICtlShareData.GetInstance().curSection < 2) {
            _btnReborn.gameObject.SetActive(false);
            _btnRestart.gameObject.SetActive(true);
            _useCountDown = false;
            if (CountDownAni != null) {
                CountDownAni.SetTrigger("Idle");
            }
        } else {
            _btnReborn.gameObject.SetActive(true);
            _btnRestart.gameObject.SetActive(false);
            _useCountDown = true;
            if (CountDownAni != null) {
                CountDownAni.SetTrigger("Action");
            }
        }
    }

    void Update() {
        if (_useCountDown) {
            _curCountDownTime += Time.deltaTime;
            // After MaxCountDownTime seconds, restart appears beside the still-visible reborn
            // button, and the countdown animation returns to idle.
            if (_curCountDownTime > MaxCountDownTime) {
                _curCountDownTime = 0;
                _btnRestart.gameObject.SetActive(true);
                _useCountDown = false;
                if (CountDownAni != null) {
                    CountDownAni.SetTrigger("Idle");
                }
            }
        }
    }

    public void OnButtonClick(GameObject go) {
        if (go.Equals(_btnReborn.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            // Reborn does not resume the run here; BuySuccess does that once it is called.
            SystemAndroidCaller.Instance.MessageNotification("2");
        } else if (go.Equals(_btnRestart.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            HideIt();
            EnvSectionAssist.GameRebornToMainPanel();
        }
    }

    /// <summary>
    /// Hides this panel before EnvSectionAssist resumes the run panel.
    /// </summary>
    public void BuySuccess() {
        HideIt();
        EnvSectionAssist.GameRebornToRunPanel();
    }
}
