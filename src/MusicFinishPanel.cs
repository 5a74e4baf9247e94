/*
 * End-of-run result panel that reveals its Continue button and adds the finish reward, each after
 * its own timed delay. ShowIt captures the diamond total and starts both timers; Update advances
 * them, and when the reward timer fires it animates the counter and saves the new total. Pressing
 * Double asks the platform for an ad, and BuySuccess then replaces the normal reward with 6
 * diamonds. Every total written is computed from the diamond count taken in ShowIt.
 */
using UnityEngine;
using UnityEngine.UI;
using UGUI;

public class MusicFinishPanel : UIBase
{
    string ImgPath = "Prefabs/UI/MusicFinishPanel/";
    private UIButton _btnContinue;
    private UIButton _btnDoubleDiamond;
    private bool _useContinueDelayTime;
    private float _curContinueDelayTime;
    private float MaxContinueDelayTime = UICtlGlobal.FinishPanelContinueDelayTime;

    private Text _txtDiamond;
    private UITweenNumberCounter _uiTweenNumberCounter;
    private bool _useGoldDelayTime;
    private float _curGoldDelayTime;
    private float maxDelayGoldTime = UICtlGlobal.DelayGoldTime;

    /// <summary>
    /// Diamond total captured in ShowIt; both reward paths add to this base, not to the currently
    /// saved value.
    /// </summary>
    private ulong _curDiamond;

    private Text _levelTxt;
    private Text _diamondRewardTxt;

    private bool _rewardModeFlag;

    public Transform Effect1;
    public Transform Effect2;

    public override void CreateIt()
    {
        base.CreateIt();

        _btnContinue = transform.Find("BtnContinue").gameObject.AddComponent<UIButton>();
        _btnContinue.OnBindEventClick(OnButtonClick);
        _btnDoubleDiamond = transform.Find("BtnDouble").gameObject.AddComponent<UIButton>();
        // Double fires on release through OnBindEventUp, while Continue uses a click.
        _btnDoubleDiamond.OnBindEventUp(OnButtonClick);

        _txtDiamond = transform.Find("DiamondNode/Txt").gameObject.GetComponent<Text>();
        _uiTweenNumberCounter = _txtDiamond.GetComponent<UITweenNumberCounter>();

        _levelTxt = transform.Find("LevelTxt").gameObject.GetComponent<Text>();
        _diamondRewardTxt = transform.Find("GoldReward").gameObject.GetComponent<Text>();
    }

    public override void ShowIt()
    {
        base.ShowIt();
        UIManagerCtl.Instance.PlayAudio("jiesuan", false);
        _btnDoubleDiamond.gameObject.SetActive(true);
        _btnContinue.gameObject.SetActive(false);
        _curContinueDelayTime = 0;
        // Continue stays hidden until MaxContinueDelayTime has passed, counted in Update.
        _useContinueDelayTime = true;
        _curDiamond = MusicPlayerData.Instance.diamond;
        _txtDiamond.text = _curDiamond.ToString();
        // The counter tween is disabled so the text shows the plain current total until the reward
        // animation starts.
        _uiTweenNumberCounter.enabled = false;
        _curGoldDelayTime = 0;
        _useGoldDelayTime = true;

        _levelTxt.text = MusicPlayerDataAssist.GetFinishName();
        _rewardModeFlag = MusicPlayerDataAssist.isRewardMode();
        // In reward mode, the reward text and level label keep whatever they showed before.
        if (!_rewardModeFlag)
        {
            _diamondRewardTxt.text = UICtlGlobal.FinishRewardDiamond.ToString();
            _levelTxt.gameObject.SetActive(true);
        }
        // ADButton returning 1 decides the Double button's final state for this showing.
        if (SystemAndroidCaller.Instance.ADButton() == 1)
        {
            _btnDoubleDiamond.gameObject.SetActive(true);
        }
        else
        {
            _btnDoubleDiamond.gameObject.SetActive(false);
        }

        if (Effect1) {
            Effect1.gameObject.SetActive(false);
        }
        if(Effect2) {
            Effect2.gameObject.SetActive(false);
        }
    }

    public void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnContinue.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            HideIt();
            EnvSectionAssist.GameFinishToMainPanel();
        }
        else if (go.Equals(_btnDoubleDiamond.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            _btnDoubleDiamond.gameObject.SetActive(false);
            // Hidden at once so a second press cannot request another ad; the doubled payout comes
            // later through BuySuccess.
            SystemAndroidCaller.Instance.MessageNotification("12");
        }
    }

    void Update()
    {
        if (_useContinueDelayTime)
        {
            _curContinueDelayTime += Time.deltaTime;
            // The comparison is strictly greater, so Continue and Effect1 appear on the first
            // frame after the delay is exceeded.
            if (_curContinueDelayTime > MaxContinueDelayTime)
            {
                _curContinueDelayTime = 0;
                _useContinueDelayTime = false;
                _btnContinue.gameObject.SetActive(true);
                if (Effect1) {
                    Effect1.gameObject.SetActive(true);
                }
            }
        }
        if (_useGoldDelayTime)
        {
            _curGoldDelayTime += Time.deltaTime;
            if (_curGoldDelayTime > maxDelayGoldTime)
            {
                _curGoldDelayTime = 0;
                _useGoldDelayTime = false;
                // With 100 diamonds at ShowIt and a reward of R, the counter runs from 100 to
                // 100+R and 100+R is saved.
                UpDiamondTxt(_curDiamond, _curDiamond + UICtlGlobal.FinishRewardDiamond);
                MusicPlayerDataAssist.SetDiamond(_curDiamond + UICtlGlobal.FinishRewardDiamond);
            }
        }
    }

    private void UpDiamondTxt(ulong from, ulong to)
    {
        _uiTweenNumberCounter.ResetToBeginning();
        // The counter takes uint, so the totals are narrowed here.
        _uiTweenNumberCounter.from = (uint)from;
        _uiTweenNumberCounter.to = (uint)to;
        _uiTweenNumberCounter.Play();
    }

    public void BuySuccess()
    {
        // Stopping the reward timer keeps a later firing from overwriting the doubled total; if it
        // already fired, the saved 100+R becomes 106 for a base of 100, since both paths write
        // absolute totals.
        _useGoldDelayTime = false;
        _diamondRewardTxt.text = 6.ToString();
        UpDiamondTxt(_curDiamond + UICtlGlobal.FinishRewardDiamond, _curDiamond + 6);
        if (Effect1)
        {
            Effect1.gameObject.SetActive(false);
        }
        if (Effect2)
        {
            Effect2.gameObject.SetActive(true);
        }
        MusicPlayerDataAssist.SetDiamond(_curDiamond + 6);
    }
}
