/*
 * Reward popup for the wheel. SetData takes the slot index as text, plays a sound and shows the
 * matching reward sprite. The Get button grants the reward for that index and closes the panel.
 * The index is kept between the two calls, so SetData must run before the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicTurntableRewardPanel : UIBase 
{
    private Image _imgReward;

    private UIButton _btnGet;

    private int _index;

    public override void CreateIt()
    {
        base.CreateIt();

        _imgReward = transform.Find("ImgReward").GetComponent<Image>();
        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);
    }

    public override void SetData(string index)
    {
        base.SetData(index);
        UIManagerCtl.Instance.PlayAudio("getaward", false);
        // int.Parse throws on non-numeric text.
        _index = int.Parse(index);
        // Reward table keys are one-based, so slot 0 reads entry "1".
        _imgReward.overrideSprite = EnvGameResLoad.GetSprite(EnvUIAssistResource.UiTurntableRewardItem[(_index + 1).ToString()].Reward);
    }

    //按钮响应
    private void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnGet.gameObject))
        {
            // Slots 0 and 3 add timed output boosts, 1 and 4 add 10 and 30 diamonds, and 2 and 5
            // add gold of 86400 and 14400 times cardGameOutput; any other index grants nothing but
            // still closes the panel.
            switch (_index)
            {
                case 0:
                    MusicPlayerDataAssist.AddOutput5Time(UICtlGlobal.Output5TimeDuration);
                    break;
                case 3:
                    MusicPlayerDataAssist.AddOutput2Time(UICtlGlobal.Output2TimeDuration);
                    break;
                //钞票
                case 5:
                    MusicPlayerDataAssist.AddGold(MusicPlayerData.Instance.cardGameOutput * 14400);
                    break;
                //钻石系列
                case 1:
                    MusicPlayerDataAssist.AddDiamond(10);
                    break;
                case 4:
                    MusicPlayerDataAssist.AddDiamond(30);
                    break;
                case 2:
                    MusicPlayerDataAssist.AddGold(MusicPlayerData.Instance.cardGameOutput * 86400);
                    break;
            }
            UIManagerCtl.Instance.PlayAudio("button1", false);
            HideIt();
        }
    }
}
