/*
 * Shows a panel with a gold amount, computed on each show as cardGameOutput times 7200. The get
 * button only plays a sound and sends notification "9" through SystemAndroidCaller. BuySuccess
 * credits the amount computed by the latest ShowIt and closes the panel, so ShowIt must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicMainGoldPanel : UIBase
{
    private UIButton _btnClose;
    private UIButton _btnGet;
    private Text _txtGold;
    private ulong _value;

    /// <summary>
    /// Both buttons share one click handler, which tells them apart by their GameObject.
    /// </summary>
    public override void CreateIt()
    {
        base.CreateIt();

        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);
        
        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);
        
        _txtGold = transform.Find("BtnGet/TxtGold").GetComponent<Text>();
    }

    public override void ShowIt()
    {
        base.ShowIt();
        
        // For example, an output of 5 gives 36000, which is then formatted as short text for
        // display.
        _value = MusicPlayerData.Instance.cardGameOutput * 7200;
        _txtGold.text = MusicPlayerDataAssist.ChangeBigNumToKMB(_value);
    }

    private void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnClose.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            HideIt();
        }
        else if (go.Equals(_btnGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            SystemAndroidCaller.Instance.MessageNotification("9");
        }
    }

    /// <summary>
    /// Credits _value as it stands; before any ShowIt it is still 0.
    /// </summary>
    public void BuySuccess()
    {
        MusicPlayerDataAssist.AddGold(_value);
        HideIt();
    }
}
