/*
 * Shows the gold earned while away and pays it out. ShowIt measures the time since saveTime, caps
 * it at MaxHours, and multiplies it by cardGameOutput for the label. BtnGet credits that time at
 * the normal rate and closes the panel. BtnGetDouble only sends a notification; BuySuccess, called
 * from elsewhere, credits the time at double the output and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MusicOfflinePanel : UIBase {

    private UIButton _btnGet;
    private UIButton _btnGetDouble;

    private Text _goldTxt;

    private int _offlineSecondes;
    private const int MaxHours = UICtlGlobal.MaxOfflineHour;
    private ulong _offlineGold = 0;

    public override void CreateIt() {
        base.CreateIt();

        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);

        _btnGetDouble = transform.Find("BtnGetDouble").gameObject.AddComponent<UIButton>();
        _btnGetDouble.OnBindEventClick(OnButtonClick);


        _goldTxt = transform.Find("GoldTxt").GetComponent<Text>();
    }

    public override void ShowIt() {
        base.ShowIt();

        TimeSpan span = DateTime.Now - DateTime.Parse(MusicPlayerData.Instance.saveTime);
        // With MaxHours 2, a five-hour gap is cut to 7200 seconds.
        if (span.TotalHours >= MaxHours) {
            _offlineSecondes = MaxHours * 3600;
        } else {
            _offlineSecondes = (int) span.TotalSeconds;
        }
        // _offlineGold only feeds the label; both payouts pass cardGameOutput and _offlineSecondes
        // to AddGold_Time_5_2_Acc instead.
        _offlineGold = (ulong)_offlineSecondes * MusicPlayerData.Instance.cardGameOutput;
        _goldTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(_offlineGold);

        // The double-reward button appears only when ADButton returns 1.
        if (SystemAndroidCaller.Instance.ADButton() == 1) {
            _btnGetDouble.gameObject.SetActive(true);
        } else {
            _btnGetDouble.gameObject.SetActive(false);
        }
    }

    public void OnButtonClick(GameObject go) {
        if (go.Equals(_btnGet.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("lixian");
            MusicPlayerDataAssist.AddGold_Time_5_2_Acc(MusicPlayerData.Instance.cardGameOutput, _offlineSecondes);
            HideIt();
        }
        else if (go.Equals(_btnGetDouble.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("lixian");
            SystemAndroidCaller.Instance.MessageNotification("5");
        }
    }

    public void BuySuccess() {
        MusicPlayerDataAssist.AddGold_Time_5_2_Acc(MusicPlayerData.Instance.cardGameOutput*2, _offlineSecondes);
        HideIt();
    }

}
