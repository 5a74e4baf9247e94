/*
 * Runs a prize wheel panel. CreateIt wires the buttons, and ShowIt resets the wheel to zero and
 * shows a free-spin counter only when ADButton reports 1. A spin starts from the Get button after
 * the diamond check, or from BuySuccess, which uses one free spin instead. Update lerps the wheel
 * toward a target angle for MaxRotaryTableTime seconds, then FinishRotaryTable snaps it to the
 * chosen slot. After a delay it opens MusicTurntableRewardPanel with that slot index. Between
 * ShowIt and HideIt the panel is registered with UICallBackManager, which lets PlayerDataCallBack
 * refresh the counter.
 */
using UnityEngine.UI;
using UGUI;
using UnityEngine;
using System.Collections.Generic;

public class MusicTurntablePanel : UIBase, IUICallBack
{
    //停止时间
    private float MaxRotaryTableTime = UICtlGlobal.MaxTurntableTime;
    //圆盘圈数
    private Vector3 Circles = UICtlGlobal.TurntableCircles;
    //每一个部分额外偏移
    private List<Vector3> CircleAddList = UICtlGlobal.TurntableCircleAddList;
    //每个区间概率
    private List<int> Ratio = UICtlGlobal.TurntableRatio;

    //组件
    private UIButton _btnGet;
    /// <summary>
    /// Its state, 0 or 1, decides whether a click sends the free-spin message; ShowIt and
    /// PlayerDataCallBack set it from the remaining free count.
    /// </summary>
    private TurntableButton _btnFree;
    private UIButton _btnClose;

    private Transform _freeTf;
    private Text _txtFreeCount;

    //控制
    private bool _useRotaryTable;
    /// <summary>
    /// Seconds since the spin began; divided by MaxRotaryTableTime it gives the lerp fraction, so a
    /// spin lasts that long at any frame rate.
    /// </summary>
    private float _curRotaryTableTime;
    private UITweenRotation _tweenRotationNeedle;
    private Transform _rotaryTable;
    /// <summary>
    /// Start angle of the current spin, copied from the wheel when the spin begins.
    /// </summary>
    private Vector3 _curRotaryTableEulerAngles;
    /// <summary>
    /// End angle of the spin; it is not wrapped to 0–360, so Vector3.Lerp turns the wheel through
    /// every extra 360 degrees held in Circles.
    /// </summary>
    private Vector3 _targetRotaryTableEulerAngles;

    //提示
    private List<TipGadget> _tipGadgetList = new List<TipGadget>();
    private Transform _tipGadgetNode;

    /// <summary>
    /// Index of the chosen slot, used both for CircleAddList and as the reward panel's data. If no
    /// Ratio entry exceeds the roll, it keeps its previous value.
    /// </summary>
    private int curCirclesId;
    /// <summary>
    /// Shown while a spin and its reward delay run; hidden again in ShowIt and once the reward
    /// panel opens.
    /// </summary>
    private Transform _topBgTf;

    /// <summary>
    /// Must run before ShowIt: it adds button components to named children and caches every
    /// transform the other methods use. TurntableButton.CreateIt runs here because SetState needs
    /// its Image.
    /// </summary>
    public override void CreateIt()
    {
        base.CreateIt();

        _btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);

        _btnFree = transform.Find("BtnFree").gameObject.AddComponent<TurntableButton>();
        _btnFree.CreateIt();
        _btnFree.OnBindEventClick(OnButtonClick);

        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);

        _freeTf = transform.Find("Free");
        _txtFreeCount = _freeTf.Find("TxtFreeCount").GetComponent<Text>();

        _tweenRotationNeedle = transform.Find("Node/NeedleImg").GetComponent<UITweenRotation>();
        _rotaryTable = transform.Find("Node/TableImg");

        _tipGadgetNode = transform.Find("Tip");
        _topBgTf = transform.Find("TopBg");
    }

    public override void ShowIt()
    {
        base.ShowIt();

        _useRotaryTable = false;
        _tweenRotationNeedle.enabled = false;
        _rotaryTable.localEulerAngles = Vector3.zero;
        _curRotaryTableEulerAngles = Vector3.zero;

        // With ADButton equal to 1 the free counter and button are shown; any other value hides
        // both.
        if (SystemAndroidCaller.Instance.ADButton() == 1)
        {
            if (!_freeTf.gameObject.activeSelf)
            {
                _freeTf.gameObject.SetActive(true);
            }
            if (!_btnFree.gameObject.activeSelf)
            {
                _btnFree.gameObject.SetActive(true);
            }
            // Remaining free spins over a fixed total of 6; for example, a count of 4 shows "4 /
            // 6".
            _txtFreeCount.text = MusicPlayerData.Instance.turntable + " / " + 6;
            // A count of zero or less locks the free button (state 1).
            if (MusicPlayerData.Instance.turntable <= 0)
            {
                _btnFree.SetState(1);
            }
            else
            {
                _btnFree.SetState(0);
            }
        }
        else
        {
            if (_freeTf.gameObject.activeSelf)         
            {
                _freeTf.gameObject.SetActive(false);            
            }
            if (_btnFree.gameObject.activeSelf)
            {
                _btnFree.gameObject.SetActive(false);
            }
        }

        _topBgTf.gameObject.SetActive(false);
        // While registered, the callback manager can call PlayerDataCallBack; HideIt removes the
        // registration.
        UICallBackManager.Instance.RegisterNotify(this);
    }

    public override void HideIt()
    {
        base.HideIt();

        UICallBackManager.Instance.UnRegisterNotify(this);
    }

    private void Update()
    {
        if (_useRotaryTable)
        {
            _curRotaryTableTime += Time.deltaTime;

            // The spin ends once, because FinishRotaryTable clears _useRotaryTable.
            if (_curRotaryTableTime >= MaxRotaryTableTime)
            {
                FinishRotaryTable();
            }
            else
            {
                // The motion is linear: with MaxRotaryTableTime 5 and 2.5 s elapsed, the wheel
                // sits halfway between the start and target angles.
                _rotaryTable.localEulerAngles = Vector3.Lerp(_curRotaryTableEulerAngles, _targetRotaryTableEulerAngles, _curRotaryTableTime / MaxRotaryTableTime);
            }
        }
    }

    //按钮响应
    private void OnButtonClick(GameObject go) 
    {
        if (go.Equals(_btnGet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            // A spin starts only when MiniDiamond returns true for the turntable diamond cost;
            // otherwise an error sound plays and the diamond-shortage tip appears.
            if (MusicPlayerDataAssist.MiniDiamond(UICtlGlobal.TurntableDiamond))
            {
                PlayRotaryTable();
            }
            else
            {
                UIManagerCtl.Instance.PlayAudio("umenucl", false);
                TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.DiamondUnEnought, ref _tipGadgetList, _tipGadgetNode);
            }
        }
        else if (go.Equals(_btnFree.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);            
            // The wheel is set to the last chosen slot's angle on every click, whatever the button
            // state.
            _rotaryTable.localEulerAngles = CircleAddList[curCirclesId];
            // In state 0 the click only sends message "6"; no spin starts here, and BuySuccess is
            // the method that takes a free spin and spins.
            if(_btnFree.GetState() == 0)
            {
                //这边是点击看视频
                SystemAndroidCaller.Instance.MessageNotification("6");
            }
        }
        else if (go.Equals(_btnClose.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            HideIt();
        }
    }

    //开始转动
    private void PlayRotaryTable()
    {
        // The overlay and the needle tween restart each time a spin begins.
        _topBgTf.gameObject.SetActive(true);
        _curRotaryTableTime = 0f;
        _tweenRotationNeedle.ResetToBeginning();
        _tweenRotationNeedle.Play();

        // Reseeds Unity's global random generator from the clock's tick count cast to int, which
        // also affects any other use of UnityEngine.Random.
        Random.InitState((int)System.DateTime.Now.Ticks);
        int roll = Random.Range(0, 100);
        // Ratio is treated as ascending cut-offs, and the first entry above the roll (0–99) picks
        // the slot. For example, with cut-offs 10, 30, 100, a roll of 25 picks slot 1.
        for (int i = 0; i < Ratio.Count; i++)
        {
            if (roll < Ratio[i])
            {
                curCirclesId = i;
                break;
            }
        }

        // The spin starts from the current angle, which can already be an earlier slot's angle.
        _curRotaryTableEulerAngles = _rotaryTable.localEulerAngles;
        // The wheel turns from where it stands to the full Circles plus the slot's angle, which is
        // where FinishRotaryTable sets it.
        _targetRotaryTableEulerAngles = Circles + CircleAddList[curCirclesId];
        // Setting this flag last hands the motion over to Update.
        _useRotaryTable = true;
    }

    //结束转动
    private void FinishRotaryTable()
    {
        _curRotaryTableTime = 0f;
        _useRotaryTable = false;
        _tweenRotationNeedle.Stop();
        // Resets the needle's transform so the next spin's needle tween starts from zero.
        _tweenRotationNeedle.transform.localEulerAngles = Vector3.zero;

        // The final angle is set directly, because Update stops before its fraction reaches 1.
        _rotaryTable.localEulerAngles = CircleAddList[curCirclesId];
        // StartCoroutine ties the delay to this component; Unity stops it if the object is
        // deactivated or destroyed.
        StartCoroutine(DelayShow(UICtlGlobal.DelayShowTurntableRewardTime));
    }

    private System.Collections.IEnumerator DelayShow(float time)
    {
        yield return new WaitForSeconds(time);
        // Slots 0 and 3 also trigger the main panel's gold effect; the reward panel maps those two
        // to timed output boosts.
        if (curCirclesId == 0 || curCirclesId == 3)
        {
            EnvSectionAssist.MainPanelGoldEffect();
        }
        // ShowIt runs before SetData, so the reward panel shows first and then gets the slot index
        // as text.
        UIManagerCtl.Instance.GetPanel("MusicTurntableRewardPanel").ShowIt();
        UIManagerCtl.Instance.GetPanel("MusicTurntableRewardPanel").SetData(curCirclesId.ToString());
        _topBgTf.gameObject.SetActive(false);
    }



    /// <summary>
    /// Takes one free spin through MiniRotaryTable(1) and spins without the diamond check.
    /// </summary>
    public void BuySuccess()
    {
        MusicPlayerDataAssist.MiniRotaryTable(1);
        PlayRotaryTable();
    }

    /// <summary>
    /// The same counter refresh as in ShowIt, run when the callback manager calls it.
    /// </summary>
    public void PlayerDataCallBack()
    {
        _txtFreeCount.text = MusicPlayerData.Instance.turntable + " / " + 6;
        if (MusicPlayerData.Instance.turntable <= 0)
        {
            _btnFree.SetState(1);
        }
        else
        {
            _btnFree.SetState(0);
        }
    }

    /// <summary>
    /// A UIButton that stores a 0/1 state and tints its Image to match; its CreateIt must run
    /// before SetState.
    /// </summary>
    private class TurntableButton : UIButton
    {
        private int _btnState;
        private Image _image;
        public void CreateIt()
        {
            _image = transform.GetComponent<Image>();
        }
        
        public void SetState(int state)
        {
            //0普通,1锁住
            _btnState = state;
            // Values other than 0 and 1 are stored but leave the colour unchanged.
            if(_btnState == 0)
            {
                _image.color = UICtlGlobal.TurntableNormal;
            }
            else if(_btnState == 1)
            {
                _image.color = UICtlGlobal.TurntableLock;
            }
        }

        public int GetState()
        {
            return _btnState;
        }
    }
}
