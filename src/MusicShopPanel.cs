/*
 * Shows the player's gold while the shop is open. It registers with UICallBackManager on show and
 * unregisters on hide, so PlayerDataCallBack can refresh the figure between the two.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicShopPanel : UIBase, IUICallBack
{
    private Text _goldTxt;
    private ulong _curGold;

    private UIButton _btnClose;

    public override void CreateIt()
    {
        base.CreateIt();
        _goldTxt = transform.Find("GoldNode/Txt").GetComponent<Text>();

        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);
    }

    public override void ShowIt()
    {
        base.ShowIt();
        // _curGold is a snapshot taken here. Later refreshes read MusicPlayerData directly, not
        // this field.
        _curGold = MusicPlayerData.Instance.gold;
        _goldTxt.text = _curGold.ToString();
        UICallBackManager.Instance.RegisterNotify(this);
       
    }

    public override void HideIt()
    {
        base.HideIt();
        UICallBackManager.Instance.UnRegisterNotify(this);
    }

    /// <summary>
    /// 回调
    /// </summary>
    public void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnClose.gameObject))
        {
            HideIt();
        }
    }

    public void PlayerDataCallBack()
    {
        _goldTxt.text = MusicPlayerData.Instance.gold.ToString();
    }

    public void BuySuccess()
    {

    }
}
