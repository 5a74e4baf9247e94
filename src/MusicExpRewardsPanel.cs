/*
 * Shows the reward for reaching an experience level. The level string passed to SetData indexes
 * ExpReward, whose first entry is a diamond amount and second a platform amount. A nonzero diamond
 * amount is paid on Get, or paid twice over once an ad confirms through BuySuccess; otherwise Get
 * raises the card game level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicExpRewardsPanel : UIBase
{
    const string ImgPath = "Prefabs/UI/MusicExpRewardsPanel/{0}";

    private Image _imgCard;

    private UIButton _btnGet;
    private UIButton _btnDoubleGet;

    private Text _txtLevel;
    private Text _txtCount;

    private ulong _diamond;

    public override void CreateIt()
    {
        base.CreateIt();

        _imgCard = transform.Find("ImgCard").GetComponent<Image>();

        _txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
        _txtCount = transform.Find("TxtCount").GetComponent<Text>();

        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);
        _btnDoubleGet = transform.Find("BtnDouble").gameObject.AddComponent<UIButton>();
        _btnDoubleGet.OnBindEventClick(OnButtonClick);
    }

    public override void SetData(string index)
    {
        base.SetData(index);
        UIManagerCtl.Instance.PlayAudio("huixue", false);
        _txtLevel.text = index;
        // index must parse as an integer inside ExpReward's range, or int.Parse or the lookup
        // throws.
        _diamond = MusicMainGlobalData.ExpReward[int.Parse(index)][0];
        ulong _platform = MusicMainGlobalData.ExpReward[int.Parse(index)][1];
        // Doubling is offered only for diamond rewards, and only when ADButton returns nonzero.
        if (_diamond == 0 || SystemAndroidCaller.Instance.ADButton() == 0)
        {
            _btnDoubleGet.gameObject.SetActive(false);
        }
        else
        {
            _btnDoubleGet.gameObject.SetActive(true);
        }
        // The count and icon show the diamond amount when it is nonzero, and the platform amount
        // otherwise.
        _txtCount.text = (_diamond == 0 ? _platform : _diamond).ToString();
        _imgCard.overrideSprite = EnvGameResLoad.GetSprite(string.Format(ImgPath, (_diamond == 0 ? "PlatformGroup" : "DiamondGroup")));

    }

    private void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            if (_diamond != 0)
            {
                MusicPlayerDataAssist.AddDiamond(_diamond);
                HideIt();
            }
            else
            {
                EnvSectionAssist.CardGameUpLevel();
                HideIt();
            }
        }
        else if (go.Equals(_btnDoubleGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            // The doubled payout arrives later through BuySuccess (reply 11), not here.
            SystemAndroidCaller.Instance.MessageNotification("11");
        }
    }

    public void BuySuccess()
    {
        // A platform reward is never doubled, and in that case BuySuccess leaves the panel open.
        if(_diamond != 0)
        {
            MusicPlayerDataAssist.AddDiamond(_diamond * 2);
            HideIt();
        }
    }
}
