/*
 * Popup for a newly unlocked card level. SetData parses the level, records it with
 * SetCardGameRoleLevel and looks up its first-reward diamonds, then shows the level text and card
 * image. Get grants the diamonds and closes the popup. The double button, shown only when ADButton
 * reports 1, just sends message "10". BuySuccess grants twice the amount and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicUnLockCardPanel : UIBase
{
    private Image _imgCard;
    private Text _txtLevel;

    private UIButton _btnGet;
    private UIButton _btnDoubleGet;
    private Text _txtDiamond;
    private ulong _diamondValue;
    /// <summary>
    /// Filled with the level as two digits; for example, level 7 loads
    /// "Prefabs/UI/CardGame2/Card07".
    /// </summary>
    private const string ImgPath = "Prefabs/UI/CardGame2/Card{0}";

    public override void CreateIt()
    {
        base.CreateIt();

        _imgCard = transform.Find("ImgCard").GetComponent<Image>();
        _txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);
        _btnDoubleGet = transform.Find("BtnDouble").gameObject.AddComponent<UIButton>();
        _btnDoubleGet.OnBindEventClick(OnButtonClick);
        _txtDiamond = transform.Find("TxtDiamond").GetComponent<Text>();
    }

    public override void SetData(string index)
    {
        base.SetData(index);
        int cardLevel = int.Parse(index);
        UIManagerCtl.Instance.PlayAudio("up", false);

        // The double-reward button is visible only when ADButton returns 1.
        if (SystemAndroidCaller.Instance.ADButton() == 1)
        {
            _btnDoubleGet.gameObject.SetActive(true);
        }
        else
        {
            _btnDoubleGet.gameObject.SetActive(false);
        }       
        // FirstRewardDiamond is indexed directly by the level, so the level must lie within its
        // range.
        _diamondValue = MusicMainGlobalData.FirstRewardDiamond[cardLevel];
        _txtDiamond.text = _diamondValue.ToString();
        // Uses the raw string rather than the parsed number, so "07" shows as "Lv.07".
        _txtLevel.text = "Lv." + index;
        _imgCard.overrideSprite = EnvGameResLoad.GetSprite(string.Format(ImgPath, string.Format("{0:d2}", cardLevel)));
        // The level is recorded as soon as the popup is filled, before any button press.
        MusicPlayerDataAssist.SetCardGameRoleLevel(cardLevel);
    }

    //按钮响应
    private void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);

            MusicPlayerDataAssist.AddDiamond(_diamondValue);
            HideIt();
        }
        else if(go.Equals(_btnDoubleGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            // No diamonds are granted here; the doubled amount comes only through BuySuccess.
            SystemAndroidCaller.Instance.MessageNotification("10");
        }
    }

    public void BuySuccess()
    {
        // Doubles the ulong amount looked up in SetData.
        MusicPlayerDataAssist.AddDiamond(_diamondValue * 2);
        HideIt();
    }
}
