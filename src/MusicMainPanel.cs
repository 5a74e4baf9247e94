/*
 * Runs the idle merge game's home screen. CreateIt binds the buttons and child widgets once.
 * ShowIt sets the speed mode, restarts the scene, feeds the saved card layout to the embedded
 * CardGame2, and either credits or offers offline earnings. While the panel is shown, Update pays
 * the card game's reported output in fixed batches and times out the gold effect. The card game
 * reports merges, unlocks and output totals back through the ICardGame2 methods, and player-data
 * changes arrive through PlayerDataCallBack, which redraws the counters, the task badge and the
 * gold animation speed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class MusicMainPanel : UIBase, IUICallBack, ICardGame2 {

    private UIButton _btnStart;
    private Text _curLevel;

    private UIButton _btnShop2;
    private UIButton _btnMusic;
    private UIButton _btnRotary;
    private UIButton _btnAccelerate;
    private UIButton _btnTask;
    private Transform _imgTask;

    /// <summary>
    /// The sprite name "musicoff" or "musicon" is appended to this prefix in UpMusicImage.
    /// </summary>
    private string ImgPath = "Prefabs/UI/MusicMainPanel/";

    private Image _musicImg;

    /// <summary>
    /// {0} takes a two-digit card index, so index 7 loads "Prefabs/UI/CardGame2/Card07".
    /// </summary>
    private const string CardImgPath = "Prefabs/UI/CardGame2/Card{0}";

    private Text _goldTxt;
    private Text _diamondTxt;

    private CardGame2 _cardGame2;
    private Transform _cardGame2Tf;

    /// <summary>
    /// Last total reported by UpAllCarsOutput; Update pays this amount for each finished batch.
    /// </summary>
    private ulong _cardGameOutPutGold;

    /// <summary>
    /// Seconds since the last batch payout; ShowIt resets it so the first batch waits a full
    /// interval.
    /// </summary>
    private float _curStatisticalGoldTime = 0f;
    private int MaxStatisticalGoldTime = UICtlGlobal.MaxStatisticalGoldTime;
    private Text _txtOutput;
    private Text _txtOutputPer;

    /// <summary>
    /// Static, so the field holds whichever panel instance ran CreateIt most recently.
    /// </summary>
    private static AddBtn _addBtn;

    private static ExpNode _expNode;

    private RawImage CarMode;

    private UIRenderUnit mIdleUnitCar;

    private List<TipGadget> _tipGadgetList = new List<TipGadget>();
    private Transform _tipGadgetNode;

    /// <summary>
    /// False until the first ShowIt, so the offline check in ShowIt runs once per panel instance.
    /// </summary>
    private bool isFirstInSide;

    public Transform ReleaseCardEffect;
    public Transform GoldEffect;

    /// <summary>
    /// Set by PlayGoldEffect; Update hides GoldEffect once curGoldEffectTime reaches
    /// MaxGoldEffectTime (10 seconds).
    /// </summary>
    private bool useGoldEffect;
    private float curGoldEffectTime;
    private float MaxGoldEffectTime = 10f;

    public override void CreateIt() {
        base.CreateIt();

        _btnStart = transform.Find("BtnStart").gameObject.AddComponent<UIButton>();
        _btnStart.OnBindEventClick(OnButtonClick);
        _curLevel = _btnStart.transform.Find("Level").GetComponent<Text>();

        _btnShop2 = transform.Find("BtnShop2").gameObject.AddComponent<UIButton>();
        _btnShop2.OnBindEventClick(OnButtonClick);

        _btnMusic = transform.Find("BtnMusic").gameObject.AddComponent<UIButton>();
        _btnMusic.OnBindEventClick(OnButtonClick);

        _btnRotary = transform.Find("BtnRotary").gameObject.AddComponent<UIButton>();
        _btnRotary.OnBindEventClick(OnButtonClick);

        _btnAccelerate = transform.Find("BtnAccelerate").gameObject.AddComponent<UIButton>();
        _btnAccelerate.OnBindEventClick(OnButtonClick);

        _btnTask = transform.Find("BtnTask").gameObject.AddComponent<UIButton>();
        _btnTask.OnBindEventClick(OnButtonClick);

        _imgTask = _btnTask.transform.Find("Img");

        _musicImg = _btnMusic.GetComponent<Image>();

        _goldTxt = transform.Find("GoldNode/Txt").GetComponent<Text>();
        _diamondTxt = transform.Find("DiamondNode/Txt").GetComponent<Text>();

        _cardGame2Tf = transform.Find("CardGame2");

        // Creates and initialises the card game only once, and only if the scene has a CardGame2
        // child.
        if (_cardGame2Tf != null && _cardGame2 == null) {
            _cardGame2 = CardGame2Resource.GetCardGame2(_cardGame2Tf);
            _cardGame2.CreateIt();
        }

        _txtOutput = transform.Find("TxtOutput").GetComponent<Text>();
        _txtOutputPer = transform.Find("TxtOutputPer").GetComponent<Text>();

        _addBtn = transform.Find("AddBtn").gameObject.AddComponent<AddBtn>();
        _addBtn.CreateIt();
        // Routes AddBtn clicks to OnAddBtnClick, which checks the gold and places the card.
        _addBtn.onAddBtnClick = OnAddBtnClick;

        _expNode = transform.Find("ExpNode").gameObject.AddComponent<ExpNode>();
        _expNode.CreateIt();

        _addBtn.gameObject.SetActive(true);

        CarMode = transform.Find("RawImage").GetComponent<RawImage>();

        _tipGadgetNode = transform.Find("Tip");
    }

    public override void ShowIt() {
        base.ShowIt();

        UIManagerCtl.Instance.StopAudio();
        UIManagerCtl.Instance.PlayMusic("backgound");

        // gameMode 0 selects the normal speed; any other value selects the hell speed.
        if (MusicPlayerData.Instance.gameMode == 0) {
            UICtlShareData.GetInstance().ModeSpeed = UICtlGlobal.NormalSpeed;
        } else {
            UICtlShareData.GetInstance().ModeSpeed = UICtlGlobal.HellSpeed;
        }

        // Player data is refreshed before EnvSection.ShowIt receives the player below.
        EnvSectionAssist.RefreshPlayerInit();
        EnvSectionAssist.RefreshPlayerAssistInit();

        UpMusicImage();
        _curStatisticalGoldTime = 0;

        int realLevel;
        if (!MusicPlayerDataAssist.isRewardMode()) {
            realLevel = MusicPlayerDataAssist.GetSectionLevel();
        } else {
            realLevel = 0;
        }

        // Reward mode shows level 0, any other mode the section level.
        EnvSection.ShowIt(MusicPlayerRun.GetPlayer(), realLevel);

        _curLevel.text = "关卡" + MusicPlayerDataAssist.GetCurLevel();

        MusicPlayerRun.PlayIt();
        MusicCamera.PlayIt();
        EnvSection.PlayIt();

        if (_cardGame2 != null) {
            // ShowIt(this) hands the panel to the card game as its callback owner before the saved
            // layout is loaded.
            _cardGame2.ShowIt(this);

            _cardGame2.SetLevelInfo(MusicPlayerData.Instance.cardGameData);
        }

        // On the first show, a long enough gap since saveTime that is also worth enough (gap
        // seconds times cardGameOutput, for example 600 s × 10 = 6000, against MinOfflineOutPut)
        // opens MusicOfflinePanel instead of crediting. Otherwise, and on every later show, the
        // gap is credited directly.
        if (!isFirstInSide) {
            isFirstInSide = true;
            TimeSpan span = DateTime.Now - DateTime.Parse(MusicPlayerData.Instance.saveTime);
            if (span.TotalMinutes >= UICtlGlobal.MinOfflineMinute && span.TotalSeconds * MusicPlayerData.Instance.cardGameOutput >= UICtlGlobal.MinOfflineOutPut) {
                UIManagerCtl.Instance.GetPanel("MusicOfflinePanel").ShowIt();
            } else {
                UpStatisticalEarnings();
            }
        } else {
            UpStatisticalEarnings();
        }

        // The turntable is refreshed once at least a full day has passed since turntableTime.
        TimeSpan timed = DateTime.Now - DateTime.Parse(MusicPlayerData.Instance.turntableTime);
        if (timed.TotalDays >= 1) {
            MusicPlayerDataAssist.RefreshTurntable();
        }

        UpOutPut();
        UpTask();

        _expNode.ShowIt();
        _addBtn.ShowIt();

        _goldTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(MusicPlayerData.Instance.gold);
        _diamondTxt.text = MusicPlayerData.Instance.diamond.ToString();

        CarMode.color = Color.white;
        UpRoleRawImage();

        SystemAndroidCaller.Instance.MessageNotification("8");

        // Registering here lets PlayerDataCallBack fire while the panel is shown; HideIt
        // unregisters it.
        UICallBackManager.Instance.RegisterNotify(this);

        // Guide 1 takes precedence. Guide 4 shows only when the second ':'-separated field of
        // cardGameData is "1|1|0|0", so cardGameData needs at least one ':' when this branch is
        // reached.
        if (MusicPlayerDataAssist.GetGuildListRecord(1) == 0 && UICtlGlobal.UseGuild) {
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").ShowIt();
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").SetData("1");
        }
        else if (MusicPlayerDataAssist.GetGuildListRecord(4) == 0 && UICtlGlobal.UseGuild && MusicPlayerData.Instance.cardGameData.Split(new Char[] { ':' })[1].Equals("1|1|0|0")) {
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").ShowIt();
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").SetData("4");
        }

        // Both effects start hidden on each show, and the gold effect timer is cleared.
        if (ReleaseCardEffect) {
            ReleaseCardEffect.gameObject.SetActive(false);
        }
        if (GoldEffect) {
            GoldEffect.gameObject.SetActive(false);
        }
        useGoldEffect = false;
        curGoldEffectTime = 0;
    }

    public override void HideIt() {
        base.HideIt();

        if (_cardGame2 != null) {
            _cardGame2.HideIt();
        }

        UICallBackManager.Instance.UnRegisterNotify(this);
    }

    void Update() {
        // The Escape key (the Android back key) quits the game from this screen.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SystemAndroidCaller.Instance.QuitGame();
        }

        _curStatisticalGoldTime += Time.deltaTime;
        // The payout is always for MaxStatisticalGoldTime seconds, not the measured time. With an
        // interval of 5, the first frame past 5 s credits _cardGameOutPutGold for 5 seconds, and
        // the time past the limit is dropped when the timer resets to zero.
        if (_curStatisticalGoldTime > MaxStatisticalGoldTime) {
            _curStatisticalGoldTime = 0f;
            MusicPlayerDataAssist.AddGold_Time_5_2_Acc(_cardGameOutPutGold, MaxStatisticalGoldTime);
        }

        if (useGoldEffect) {
            curGoldEffectTime += Time.deltaTime;
            if (curGoldEffectTime >= MaxGoldEffectTime) {
                curGoldEffectTime = 0;
                useGoldEffect = false;
                if (GoldEffect) {
                    GoldEffect.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// A repeat call restarts the 10-second window instead of extending it.
    /// </summary>
    public void PlayGoldEffect() {
        useGoldEffect = true;
        curGoldEffectTime = 0;

        if (GoldEffect) {
            GoldEffect.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The render unit is created on first use and reused. ClearIdle removes the previous model
    /// before the car for the current role level is shown.
    /// </summary>
    private void UpRoleRawImage() {
        if (mIdleUnitCar == null) {
            mIdleUnitCar = new UIRenderUnit(CarMode);
        }
        mIdleUnitCar.ClearIdle();
        mIdleUnitCar.ShowCar(MusicPlayerData.Instance.cardGameRoleLevel);
    }

    // The role preview's camera, texture and models go with the panel.
    private void OnDestroy() {
        if (mIdleUnitCar != null) {
            mIdleUnitCar.ReleaseIt();
        }
    }

    /// <summary>
    /// The task badge lights if the daily merge task (key "1") or the ad task (key "2") has reached
    /// its target without being claimed, or if any achievement is met and unclaimed. Checking stops
    /// at the first hit.
    /// </summary>
    private void UpTask() {
        bool flag = false;

        if (!flag) {
            // TargetCount is a string in the resource table, so it is parsed on each call.
            if (MusicPlayerData.Instance.mergeCount >= int.Parse(EnvUIAssistResource.UiTaskEveryDayItem["1"].TargetCount) && MusicPlayerData.Instance.mergeGet == 0) {
                flag = true;
            }
        }

        if (!flag) {
            if (MusicPlayerData.Instance.AdCount >= int.Parse(EnvUIAssistResource.UiTaskEveryDayItem["2"].TargetCount) && MusicPlayerData.Instance.AdGet == 0) {
                flag = true;
            }
        }

        if (!flag) {
            foreach (KeyValuePair<string, UITaskAchievementItemData> kvp in EnvUIAssistResource.UITaskAchievementItem) {
                int hadCar = MusicPlayerDataAssist.GetCardGameHadRecord(int.Parse(kvp.Value.Level));
                int targetCar = int.Parse(kvp.Value.TargetCount);
                int getState = MusicPlayerDataAssist.GetCardGameRewardRecord(int.Parse(kvp.Key));
                // Owning the target count of a car lights the badge, as the task panel counts it.
                if (hadCar >= targetCar && getState == 0) {
                    flag = true;
                    break;
                }
            }
        }

        if (_imgTask != null) {
            _imgTask.gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Music value 0 turns both sound and music off and stops playback; any other value enables
    /// both and restarts the background track.
    /// </summary>
    private void UpMusicImage() {
        string imgName = MusicPlayerData.Instance.music == 0 ? "musicoff" : "musicon";
        _musicImg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + imgName);

        if (MusicPlayerData.Instance.music == 0) {
            UIManagerCtl.Instance.UseAudio(MusicPlayerData.Instance.music);
            UIManagerCtl.Instance.UseMusic(MusicPlayerData.Instance.music);
            UIManagerCtl.Instance.StopMusic();
        } else {
            UIManagerCtl.Instance.UseAudio(MusicPlayerData.Instance.music);
            UIManagerCtl.Instance.UseMusic(MusicPlayerData.Instance.music);
            UIManagerCtl.Instance.PlayMusic("backgound");
        }
    }

    /// <summary>
    /// Any nonzero boost timer counts as active. The 5x and 2x boosts add to the base of 1, and the
    /// accelerate boost doubles the sum. For example, 5x plus accelerate gives (1+5)*2 = 12; with
    /// earningPer 150 the label shows cardGameOutput×18 and "1800%".
    /// </summary>
    private void UpOutPut() {
        int baseMul = 1;
        int per5Time = MusicPlayerData.Instance.output5Time == 0 ? 0 : 1;
        int per2Time = MusicPlayerData.Instance.output2Time == 0 ? 0 : 1;
        int perAccTime = MusicPlayerData.Instance.outputAccTime == 0 ? 0 : 1;
        int mul = (baseMul + 5 * per5Time + 2 * per2Time) * (1 + perAccTime);
        float per = 1f * MusicPlayerData.Instance.earningPer / 100;
        // ulong times float yields a float, so the output label is printed in float formatting.
        _txtOutput.text = (MusicPlayerData.Instance.cardGameOutput * (ulong) mul * per) + "";
        _txtOutputPer.text = mul * per * 100 + "%";
    }

    private void UpStatisticalEarnings() {
        // Earnings are credited only once the role level is above 1.
        if (MusicPlayerData.Instance.cardGameRoleLevel > 1) {
            TimeSpan span = DateTime.Now - DateTime.Parse(MusicPlayerData.Instance.saveTime);
            // Credits the whole gap since saveTime with no cap, unlike MusicOfflinePanel which
            // caps it at one hour; a saved time ahead of now (the clock set back) credits nothing.
            int saveSecondes = Math.Max(0, (int) span.TotalSeconds);

            MusicPlayerDataAssist.AddGold_Time_5_2_Acc(MusicPlayerData.Instance.cardGameOutput, saveSecondes);
        }
    }

    private void OnButtonClick(GameObject go) {
        // Each click is identified by comparing the sender with each button. Start hides this
        // panel before MusicRunPanel is shown.
        if (go.Equals(_btnStart.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            HideIt();
            UIManagerCtl.Instance.GetPanel("MusicRunPanel").ShowIt();
        } else if (go.Equals(_btnMusic.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            MusicPlayerDataAssist.SetMusic();
            UpMusicImage();
        } else if (go.Equals(_btnShop2.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            UIManagerCtl.Instance.GetPanel("MusicShopPanel2").ShowIt();
        } else if (go.Equals(_btnRotary.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            UIManagerCtl.Instance.GetPanel("MusicTurntablePanel").ShowIt();
        } else if (go.Equals(_btnAccelerate.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            UIManagerCtl.Instance.GetPanel("MusicAcceleratePanel").ShowIt();
        } else if (go.Equals(_btnTask.gameObject)) {
            UIManagerCtl.Instance.PlayAudio("button1");
            UIManagerCtl.Instance.GetPanel("MusicTaskPanel").ShowIt();
        }
    }

    /// <summary>
    /// Called by UICallBackManager while registered. It refreshes everything ShowIt draws from
    /// player data, then sets the gold animation speed by earningPer band: below 199 gives 0.5,
    /// below 399 gives 1, below 699 gives 1.5, and anything higher gives 2. For example, 250 gives
    /// 1.
    /// </summary>
    public void PlayerDataCallBack() {
        UpOutPut();
        UpTask();

        _expNode.ShowIt();
        _addBtn.ShowIt();

        _goldTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(MusicPlayerData.Instance.gold);
        _diamondTxt.text = MusicPlayerData.Instance.diamond.ToString();

        if (MusicPlayerData.Instance.earningPer < 199) {
            CardGame2ShareData.GoldAniSpeed = 0.5f;
            _cardGame2.GameSpeed_Update();
        } else if (MusicPlayerData.Instance.earningPer < 399) {
            CardGame2ShareData.GoldAniSpeed = 1f;
            _cardGame2.GameSpeed_Update();
        } else if (MusicPlayerData.Instance.earningPer < 699) {
            CardGame2ShareData.GoldAniSpeed = 1.5f;
            _cardGame2.GameSpeed_Update();
        } else {
            CardGame2ShareData.GoldAniSpeed = 2f;
            _cardGame2.GameSpeed_Update();
        }
    }

    /// <summary>
    /// Called by the card game with the summed output of all cars; the layout and that total are
    /// saved together.
    /// </summary>
    public void UpAllCarsOutput(ulong output) {
        _cardGameOutPutGold = output;
        MusicPlayerDataAssist.SetCardGame2Data(_cardGame2.GetLevelInfo(), _cardGameOutPutGold);
    }

    /// <summary>
    /// For an unlock at level 3, the unlock panel gets "3" and RefreshPlayer gets 2, and then the
    /// role preview is redrawn.
    /// </summary>
    public void UpDragAnalysis(int level) {
        UIManagerCtl.Instance.GetPanel("MusicUnLockCardPanel").ShowIt();
        UIManagerCtl.Instance.GetPanel("MusicUnLockCardPanel").SetData(level.ToString());
        EnvSectionAssist.RefreshPlayer(level - 1);
        UpRoleRawImage();
    }

    /// <summary>
    /// Each merge into level records ownership of that level, counts toward the daily merge task,
    /// and adds ExpScore[level] experience.
    /// </summary>
    public void EachDragMerge(int level) {
        UIManagerCtl.Instance.PlayAudio("merge");
        MusicPlayerDataAssist.CardGameHadRecord(level);
        MusicPlayerDataAssist.AddMergeCount();
        MusicPlayerDataAssist.AddExp(MusicMainGlobalData.ExpScore[level]);
    }

    /// <summary>
    /// Required by ICardGame2; takes no action here.
    /// </summary>
    public void SmallerCardAction() {
    }

    public void SpecialGift(int level) {
        MusicPlayerDataAssist.CardGameHadRecord(level);
    }

    /// <summary>
    /// The effect stays on until the next ShowIt hides it. Gold is paid only for levels listed in
    /// ReleaseRewardLevel.
    /// </summary>
    public void ReleaseCard(int level) {
        if (ReleaseCardEffect) {
            ReleaseCardEffect.gameObject.SetActive(true);
        }
        if (CardGame2GlobalData.ReleaseRewardLevel.ContainsKey(level)) {
            MusicPlayerDataAssist.AddGold(CardGame2GlobalData.ReleaseRewardLevel[level]);
        }
    }

    /// <summary>
    /// Ownership is recorded only when the card game accepted the car. Without a card game the
    /// result is false.
    /// </summary>
    public bool OutsideAddCars(int level) {
        bool isInAdd = false;
        if (_cardGame2 != null) {
            isInAdd = _cardGame2.GameAddCar(level);
        }
        if (isInAdd) {
            MusicPlayerDataAssist.CardGameHadRecord(level);
        }
        return isInAdd;
    }

    public void CardGameUpLevel() {
        if (_cardGame2 != null) {
            _cardGame2.GameLevelUp();
        }
    }

    /// <summary>
    /// With enough gold, a successful placement records ownership and the purchase at this price. A
    /// full board shows the no-space tip instead. Without enough gold, MusicMainGoldPanel opens
    /// when ADButton returns 1; otherwise the not-enough-gold tip is shown.
    /// </summary>
    private void OnAddBtnClick(int index, ulong price) {
        UIManagerCtl.Instance.PlayAudio("button1");
        if (MusicPlayerDataAssist.IsEnoughGold(price)) {
            bool isInAdd = false;
            if (_cardGame2 != null) {
                isInAdd = _cardGame2.GameAddCar(index);
            }
            if (isInAdd) {
                MusicPlayerDataAssist.CardGameHadRecord(index);
                MusicPlayerDataAssist.MiniGold_PurchaseRecord(price, index);
            } else {
                TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.SpaceUnEnought, ref _tipGadgetList, _tipGadgetNode);
            }
        } else {
            if (SystemAndroidCaller.Instance.ADButton() == 1) {
                UIManagerCtl.Instance.GetPanel("MusicMainGoldPanel").ShowIt();
            } else {
                TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.GoldUnEnought, ref _tipGadgetList, _tipGadgetNode);
            }
        }
    }

    /// <summary>
    /// Button that sets the "Idle" trigger on creation and on HideIt, and the "Action" trigger on
    /// ShowIt.
    /// </summary>
    class AnimationButton : UIButton {

        private Animator _animator;

        public void CreateIt() {
            _animator = transform.GetComponent<Animator>();
            _animator.SetTrigger("Idle");
        }

        public void ShowIt() {
            _animator.SetTrigger("Action");
        }

        public void HideIt() {
            _animator.SetTrigger("Idle");
        }
    }

    /// <summary>
    /// Buy button for the next card. ShowIt prices the card from the role level, and a click passes
    /// index and price to onAddBtnClick.
    /// </summary>
    public class AddBtn : MonoBehaviour {

        public delegate void AddBtnClick(int index, ulong price);
        public AddBtnClick onAddBtnClick;

        private Transform _lockTf;
        private Image _image;
        private Text _goldTxt;
        private UIButton _addButton;

        private int _index;
        private ulong _price;

        public void CreateIt() {
            _lockTf = transform.Find("Lock");
            _image = transform.Find("Img").GetComponent<Image>();
            _goldTxt = transform.Find("GoldTxt").GetComponent<Text>();

            _addButton = gameObject.AddComponent<UIButton>();
            _addButton.OnBindEventClick(OnButtonClick);
        }

        public void ShowIt() {
            // Which card to sell is looked up in AddCard by the role level.
            _index = MusicMainGlobalData.AddCard[MusicPlayerData.Instance.cardGameRoleLevel];
            _image.overrideSprite = EnvGameResLoad.GetSprite(string.Format(CardImgPath, string.Format("{0:d2}", _index)));
            // Price = FirstBuy × NextMul^(times bought) × (1 − salePer/100), truncated to ulong.
            // FirstBuy 100, NextMul 1.2, two prior buys and salePer 10 give 100×1.44×0.9 = 129.6,
            // so the price is 129. NextMul is parsed with the invariant culture so "1.2" reads the
            // same in any locale.
            _price = (ulong) (int.Parse(EnvUIAssistResource.UiShop2CardItem[_index.ToString()].FirstBuy) * Math.Pow(float.Parse(EnvUIAssistResource.UiShop2CardItem[_index.ToString()].NextMul, CultureInfo.InvariantCulture), MusicPlayerDataAssist.GetCardGameShopDataTime_Main(_index)) * (1f - 1f * MusicPlayerData.Instance.salePer / 100f));
            // The lock overlay marks an unaffordable price; it is toggled only when its state
            // changes.
            if (MusicPlayerDataAssist.IsEnoughGold(_price)) {
                if (_lockTf.gameObject.activeSelf) {
                    _lockTf.gameObject.SetActive(false);
                }
            } else {
                if (!_lockTf.gameObject.activeSelf) {
                    _lockTf.gameObject.SetActive(true);
                }
            }
            _goldTxt.text = _price.ToString();
        }

        private void OnButtonClick(GameObject go) {
            if (onAddBtnClick != null) {
                onAddBtnClick(_index, _price);
            }
        }
    }

    private class ExpNode : MonoBehaviour {

        private Text _txtExpLevel;
        private Image _imgProcess;

        public void CreateIt() {
            _txtExpLevel = transform.Find("TxtExpLevel").GetComponent<Text>();
            _imgProcess = transform.Find("ProcessImg").GetComponent<Image>();
            _txtExpLevel.text = MusicPlayerData.Instance.expLevel.ToString();
        }

        /// <summary>
        /// The first ExpRange entry with exp between its bounds (inclusive) sets the bar limits and
        /// writes its key back into expLevel. With no match, both limits stay 0. A range of
        /// 100..300 with exp 150 fills the bar to 0.25.
        /// </summary>
        public void ShowIt() {
            ulong min = 0;
            ulong max = 0;
            foreach (KeyValuePair<int, List<ulong>> kvp in MusicMainGlobalData.ExpRange) {
                if (MusicPlayerData.Instance.exp >= kvp.Value[0] && MusicPlayerData.Instance.exp <= kvp.Value[1]) {
                    min = kvp.Value[0];
                    max = kvp.Value[1];
                    MusicPlayerData.Instance.expLevel = kvp.Key;
                    break;
                }
            }

            _imgProcess.fillAmount = (1f * (MusicPlayerData.Instance.exp - min)) / (max - min);
            // A level change is detected by comparing the label text with the new level. On a
            // change, the label is updated and MusicExpRewardsPanel opens for that level.
            if (!_txtExpLevel.text.Equals(MusicPlayerData.Instance.expLevel.ToString())) {
                _txtExpLevel.text = MusicPlayerData.Instance.expLevel.ToString();
                UIManagerCtl.Instance.GetPanel("MusicExpRewardsPanel").ShowIt();
                UIManagerCtl.Instance.GetPanel("MusicExpRewardsPanel").SetData(MusicPlayerData.Instance.expLevel.ToString());
            }
        }
    }
}
