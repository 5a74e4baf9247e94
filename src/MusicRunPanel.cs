/*
 * Drives the in-run HUD of a shooting level. It wires the pause, start, equipment and trick
 * buttons, shows gold, the bullet count and a random lucky picture, and starts or stops the
 * player, camera and section systems. Shots requested through IShootBullet reach
 * SetBulletShootTarget, which spends a bullet and fires either the selected assist or, when the
 * trick is armed, a charged shot. The section list reports back through the ISectionList methods,
 * and an Update poll declares a section won once no sense boxes remain. Trick charge is kept in
 * MusicPlayerData, while the nested TrickButton holds the 0/1/2 display state the panel branches
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UGUI;

public class MusicRunPanel : UIBase, IShootBullet, ISectionList
{
    private UIButton _btnPause;
    private UIButton _btnStart;
    private UIButton _btnEquipment;
    private TrickButton _btnTrick;

    private float _curRunTime; 
    private bool _isStart;
    private bool _isAgain; 

    /// <summary>
    /// When false, ShowIt hides the finger hint and starts play at once. When true, the finger
    /// stays up and play starts from the start-button branch of OnButtonClick instead.
    /// </summary>
    private bool UseFingerTip = false;

    private Transform _shootBulletNode;
    private ShootBulletEventSystem _shootBulletEventSystem;

    private Transform _sectionListNode;
    private SectionListNicknack _sectionList;

    private Transform _luckyTf;
    private Image _luckImg;

    private Transform _goldTf;
    private Text _goldTxt;
    private UITweenNumberCounter _uiTweenNumberCounter;

    private Transform _fingerTf;

    private int _shootBallState;

    private Transform _topBgTf;

    /// <summary>
    /// Prefix for the lucky sprites loaded in Section_Success; for example "lucky3" becomes
    /// Prefabs/UI/MusicRunPanel/lucky3.
    /// </summary>
    private string ImgPath = "Prefabs/UI/MusicRunPanel/";

    /// <summary>
    /// Looks up child nodes by fixed names, so renaming a child in the prefab makes Find return
    /// null and the next call throw. UIButton components are added at runtime and all route to
    /// OnButtonClick. TrickButton needs its own CreateIt before use, because SetState and
    /// ProgressIt work on the images it finds.
    /// </summary>
    public override void CreateIt()
    {
        base.CreateIt();
        _btnPause = transform.Find("BtnPause").gameObject.AddComponent<UIButton>();
        _btnPause.OnBindEventClick(OnButtonClick);
        _btnStart = transform.Find("BtnStart").gameObject.AddComponent<UIButton>();
        _btnStart.OnBindEventClick(OnButtonClick);
        _btnEquipment = transform.Find("BtnEquipment").gameObject.AddComponent<UIButton>();
        _btnEquipment.OnBindEventClick(OnButtonClick); 
        _btnTrick = transform.Find("BtnTrick").gameObject.AddComponent<TrickButton>();
        _btnTrick.CreateIt(); 
        _btnTrick.OnBindEventClick(OnButtonClick);

        _goldTf = transform.Find("GoldNode");
        _goldTxt = _goldTf.Find("Txt").GetComponent<Text>();
        _uiTweenNumberCounter = _goldTxt.GetComponent<UITweenNumberCounter>();

        _luckyTf = transform.Find("LuckyTip");
        _luckImg = _luckyTf.Find("Img").GetComponent<Image>();

        _fingerTf = transform.Find("Finger");

        _shootBulletNode = transform.Find("EventAreaNode");
        // The null checks let a repeated CreateIt reuse the existing shoot system and section list
        // instead of fetching new ones.
        if (_shootBulletEventSystem == null)
        {
            _shootBulletEventSystem = ShootBulletResource.GetShootBullet(_shootBulletNode);
            _shootBulletEventSystem.CreateIt();
        }

        _sectionListNode = transform.Find("SectionListNode");
        if (_sectionList == null)
        {
            _sectionList = SectionListResource.GetSectionList(_sectionListNode);
            _sectionList.CreateIt();
        }

        _txtBulletCount = transform.Find("BulletNode/TxtBulletCount").GetComponent<Text>();
        _topBgTf = transform.Find("TopBg");
    }

    public override void ShowIt()
    {
        base.ShowIt();  
        // State 0 restarts the win poll in Update, with a fresh one-second timer (MaxStateTime).
        state = 0;
        curStateTime = 0;
        UIManagerCtl.Instance.PlayMusic("backgound2");

        // Init runs before curSection is read further down, so the bullet count below comes from
        // the freshly initialised shared data.
        UICtlShareData.GetInstance().Init();

        _shootBallState = 0;

        _curRunTime = 0;
        _isStart = false;
        _isAgain = false;
        _btnStart.gameObject.SetActive(false);

        if (_shootBulletEventSystem != null)
        {
            _shootBulletEventSystem.HideIt();
        }
        // ShowIt(this) registers this panel as the ISectionList receiver before section data is
        // set up for the current game mode.
        _sectionList.ShowIt(this);
        _sectionList.InitSectionData(MusicPlayerData.Instance.gameMode);
        // Disabling the tween counter stops its Update while the gold text is written directly
        // below.
        _uiTweenNumberCounter.enabled = false;

        if (UseFingerTip)
        {
            _fingerTf.gameObject.SetActive(true);
        }
        else
        {
            _fingerTf.gameObject.SetActive(false);
            PlayGame();
        }
        _goldTxt.text = MusicPlayerData.Instance.gold.ToString();


        // BulletList holds one bullet count per section, separated by '|', and the entry at
        // curSection becomes both the live count and the label. For example, "8|10|12" with
        // curSection 1 gives 10. int.Parse throws on a non-numeric entry, and the index throws if
        // curSection is past the last entry. RebornIt and Section_ToNext repeat this lookup.
        string nums = EnvUIAssistResource.UILevelSection[MusicPlayerDataAssist.GetSectionLevel().ToString()].BulletList.Split('|')[UICtlShareData.GetInstance().curSection];
        UICtlShareData.GetInstance().curBullet = int.Parse(nums); 
        _txtBulletCount.text = nums;

        // Syncs the trick button with the saved charge, so a charge carried over from earlier play
        // shows as full or partial right away.
        Update_Trick();

        _luckyTf.gameObject.SetActive(false);
        _topBgTf.gameObject.SetActive(false);

        // The guide is shown only while guide record 2 is still 0 and UICtlGlobal.UseGuild is on,
        // and it is given "2" as its step.
        if (MusicPlayerDataAssist.GetGuildListRecord(2) == 0 && UICtlGlobal.UseGuild)
        {
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").ShowIt();
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").SetData("2");
        }
    }

    /// <summary>
    /// Stops the shooting input and the section list, then hides the section, camera and player.
    /// ShowIt, through PlayGame, brings them back.
    /// </summary>
    public override void HideIt()
    {
        base.HideIt();
        if (_shootBulletEventSystem != null)
        {
            _shootBulletEventSystem.HideIt();
        }
        _sectionList.HideIt();
        EnvSection.HideIt();
        MusicCamera.HideIt();
        MusicPlayerRun.HideIt();
    }

    /// <summary>
    /// Shared click handler for all four buttons, matched by GameObject.
    /// </summary>
    public void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnPause.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1"); 
            UIManagerCtl.Instance.GetPanel("MusicPausePanel").ShowIt();
        }
        else if (go.Equals(_btnStart.gameObject))
        {
            _btnStart.gameObject.SetActive(false);
            _fingerTf.gameObject.SetActive(false);
            PlayGame();
        }
        else if (go.Equals(_btnEquipment.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1"); 
            UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel").ShowIt();
        }
        else if (go.Equals(_btnTrick.gameObject))
        {
            // In state 1 (full), a tap arms the trick: it plays the skill sounds and effect 9919
            // at the fire position and sets state 2, and SetBulletShootTarget then uses the armed
            // trick on the next shot. In state 0, a tap sends message "13" to SystemAndroidCaller
            // only while the ad image is visible. Taps in state 2 do nothing.
            if (_btnTrick.GetState() == 1)
            {
                UIManagerCtl.Instance.PlayAudio("skill2");
                UIManagerCtl.Instance.PlayAudio("skill3",true);

                EnvSectionAssist.PlayEffect("9919",MusicPlayerRun.FirePosition()); 
                _btnTrick.SetState(2);
            }
            else if (_btnTrick.GetState() == 0)
            {
                if (_btnTrick.GetADImgState() == true)
                    SystemAndroidCaller.Instance.MessageNotification("13");
            }
        }
    }

    #region State
    private int state = 0; 
    private float MaxStateTime = 1;
    private float curStateTime;
    /// <summary>
    /// While state is 0, checks every MaxStateTime seconds whether EnvSectionAssist reports zero
    /// sense boxes. The first time it does, state moves to 1, so Section_Success fires once per
    /// section until Section_ToNext sets state back to 0. A win is noticed up to one interval late.
    /// </summary>
    private void Update()
    {
        if (state == 0)
        {
            curStateTime += Time.deltaTime;
            if (curStateTime >= MaxStateTime)
            {
                curStateTime = 0;
                if (EnvSectionAssist.GetSenseBoxs() == 0)
                {
                    state = 1;
                    Section_Success();
                }
            }
        }
    }
    #endregion

    #region IShootBullet

    /// <summary>
    /// Fill is tricks divided by the maximum; 1.0f forces float division, so tricks 3 with a
    /// maximum of 4 gives 0.75 instead of integer 0. Reaching the maximum plays skill1 and sets
    /// state 1, otherwise state 0. Calling this while the trick is armed (state 2) drops it back to
    /// 0 or 1, which is why Section_ToNext skips it then.
    /// </summary>
    private void Update_Trick()
    {
        _btnTrick.ProgressIt(1.0f * MusicPlayerData.Instance.tricks / UICtlGlobal.RunPanelMaxTrickCount);

        // 5 or more marks full charge; fewer leaves the button in state 0.
        if (MusicPlayerData.Instance.tricks >= UICtlGlobal.RunPanelMaxTrickCount)
        {
            UIManagerCtl.Instance.PlayAudio("skill1");

            _btnTrick.SetState(1);
        }
        else
        {
            _btnTrick.SetState(0);
        }
    }

    /// <summary>
    /// Fills the saved charge to the maximum through TrickMax and then refreshes, so the button
    /// ends in state 1.
    /// </summary>
    public void Update_TrickMax()
    {
        MusicPlayerDataAssist.TrickMax(UICtlGlobal.RunPanelMaxTrickCount);
        Update_Trick();
    }

    /// <summary>
    /// Enables shot input first, then sets the player, camera and section running.
    /// </summary>
    private void PlayGame()
    {
        if (_shootBulletEventSystem != null)
        {
            _shootBulletEventSystem.ShowIt(this);
        }
        MusicPlayerRun.PlayIt();
        MusicCamera.PlayIt();
        EnvSection.PlayIt();
    }

    /// <summary>
    /// Restores the current section's bullet count from the level table, using the same lookup as
    /// ShowIt, without touching section or trick state.
    /// </summary>
    public void RebornIt()
    {
        string nums = EnvUIAssistResource.UILevelSection[MusicPlayerDataAssist.GetSectionLevel().ToString()].BulletList.Split('|')[UICtlShareData.GetInstance().curSection];
        UICtlShareData.GetInstance().curBullet = int.Parse(nums);
        _txtBulletCount.text = nums;
    }

    public void UpBulletCountTxt()
    { 
        _txtBulletCount.text = UICtlShareData.GetInstance().curBullet.ToString();
    }

    private Text _txtBulletCount;
    public void SetBulletFollowTarget(Vector3 targetPosition)
    { 
    }

    private Vector3 direction;
    private Quaternion rotation;
    /// <summary>
    /// Turns the player's child transform toward the target, and the bullet is fired with that
    /// rotation. A bullet is spent and fired only while the count is above 0.
    /// </summary>
    public void SetBulletShootTarget(Vector3 targetPosition)
    {
        direction = targetPosition - MusicPlayerRun.FirePosition();
        MusicPlayerRun.GetChildTf().rotation = Quaternion.LookRotation(direction);

        if (UICtlShareData.GetInstance().curBullet > 0)
        {
            UICtlShareData.GetInstance().curBullet--;
            UpBulletCountTxt();
            // An armed trick fires with id 5 instead of the assist. It also records guide step 3,
            // resets the charge, and returns the button to state 0 with its progress recomputed.
            if (_btnTrick.GetState() == 2)
            {
                MusicPlayerDataAssist.GuildListRecord(3);

                EnvSectionAssist.ShootBullet(MusicPlayerRun.FirePosition(), MusicPlayerRun.GetChildTf().rotation, 5);
                MusicPlayerDataAssist.TrickReset();
                _btnTrick.ProgressIt(1.0f * MusicPlayerData.Instance.tricks / UICtlGlobal.RunPanelMaxTrickCount);
                _btnTrick.SetState(0);
            }
            else
            {
                // -1 from GetSelectAssistId means no assist was picked during the run, so the
                // saved selectAssist is fired.
                if (MusicPlayerRunControllerShareData.GetSelectAssistId() == -1)
                {
                    EnvSectionAssist.ShootBullet(MusicPlayerRun.FirePosition(), MusicPlayerRun.GetChildTf().rotation, MusicPlayerData.Instance.selectAssist);

                }
                else
                {
                    EnvSectionAssist.ShootBullet(MusicPlayerRun.FirePosition(), MusicPlayerRun.GetChildTf().rotation, MusicPlayerRunControllerShareData.GetSelectAssistId());
                }
            }
        }
        // This is checked after the shot, so firing the last bullet (1 to 0) calls GameBankrupt at
        // once. It also runs when a shot is requested with the count already at 0.
        if (UICtlShareData.GetInstance().curBullet == 0)
        {
            EnvSectionAssist.GameBankrupt();
        }
    }
    #endregion

    #region ISectionList

    /// <summary>
    /// Called from Update once the section is won. It shows the top bar and a random lucky picture;
    /// Random.Range(int, int) excludes its upper bound, so the sprite is lucky1 to lucky12. Then it
    /// tells the section list to advance.
    /// </summary>
    public void Section_Success()
    {
        _topBgTf.gameObject.SetActive(true);

        curStateTime = 0;
        UIManagerCtl.Instance.PlayAudio("win");
        _luckImg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + "lucky" + Random.Range(1, 13));

        _luckyTf.gameObject.SetActive(true);

        if (_sectionList != null)
        {
            _sectionList.UpSectionList();
        }
    }

    /// <summary>
    /// Shows the top bar at once. The coroutine reports the failure 1.2 seconds later and then
    /// hides the bar.
    /// </summary>
    public void Section_Failure()
    {
        _topBgTf.gameObject.SetActive(true);
        StartCoroutine(DelayShow(1.2f));
    }

    IEnumerator DelayShow(float time)
    {
        yield return new WaitForSeconds(time);
        EnvSectionAssist.GameFailure();
        _topBgTf.gameObject.SetActive(false);
    }

    public void Section_ToCreateRoad()
    {

    }

    /// <summary>
    /// Clears props within 100 units of the player and builds the next road. It then resets
    /// per-section state: Update polling restarts (state 0), the overlays are hidden, and the
    /// bullet count is reloaded for the new curSection.
    /// </summary>
    public void Section_ToNext()
    {
        EnvSection.ClearRangeProp(MusicPlayerRun.GetPlayer().transform.position, 100f);
        EnvSection.CreateSectionRoad(); 

        // Each cleared section adds one trick charge; an armed trick (state 2) stays armed for
        // its shot.
        MusicPlayerDataAssist.TrickUp();
        if (_btnTrick.GetState() != 2)
        {
            Update_Trick();
        }

        state = 0;
        _luckyTf.gameObject.SetActive(false);
        _topBgTf.gameObject.SetActive(false);

        string nums = EnvUIAssistResource.UILevelSection[MusicPlayerDataAssist.GetSectionLevel().ToString()].BulletList.Split('|')[UICtlShareData.GetInstance().curSection];
        UICtlShareData.GetInstance().curBullet = int.Parse(nums); 
        _txtBulletCount.text = nums;
    }

    /// <summary>
    /// Runs only while guide step 3 is unseen and guides are on. It fills the trick charge so the
    /// button reaches state 1, then shows the guide with "3". The armed shot in
    /// SetBulletShootTarget calls GuildListRecord(3).
    /// </summary>
    public void Section_ToLastSection()
    {
        if (MusicPlayerDataAssist.GetGuildListRecord(3) == 0 && UICtlGlobal.UseGuild)
        {
            Update_TrickMax();
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").ShowIt();
            UIManagerCtl.Instance.GetPanel("MusicGuidePanel2").SetData("3");
        }
    }

    /// <summary>
    /// Reports the level finish, then adds one charge like Section_ToNext, but refreshes the button
    /// whatever its state.
    /// </summary>
    public void Section_FinishLevel()
    {
        EnvSectionAssist.GameFinishLevel();
        MusicPlayerDataAssist.TrickUp();
        Update_Trick();
    }

    public void Section_ToFinish()
    {
    }

    #endregion


    #region IEquipmentCallBack

    /// <summary>
    /// Arms the trick straight to state 2, with the same effect and sounds as tapping a full trick
    /// button, whatever the current charge. The next shot resets the charge.
    /// </summary>
    public void BuySuccess()
    {
        EnvSectionAssist.PlayEffect("9919", MusicPlayerRun.FirePosition());

        UIManagerCtl.Instance.PlayAudio("skill2");
        UIManagerCtl.Instance.PlayAudio("skill3", true);

        _btnTrick.SetState(2);
    }

    #endregion

    # region Trick
    /// <summary>
    /// UIButton with three display states held in _state: 0 (charging) shows the fill background
    /// and the ad image; 1 (full) hides both and the activity node; 2 (armed) shows only the
    /// TrickActivity node.
    /// </summary>
    public class TrickButton : UIButton
    {
        private Image _imgAdBg;
        private Image _imgAdImg; 
        private Transform _goActivity;
        private int _state;

        public void CreateIt()
        {
            _imgAdBg = transform.Find("AdBg").GetComponent<Image>();
            _imgAdImg = transform.Find("AdImg").GetComponent<Image>();
            _goActivity = transform.Find("TrickActivity"); 
        }

        /// <summary>
        /// Values above 1 are cut to 1; for example, tricks 6 with a maximum of 4 gives 1.5, which
        /// fills as 1.0.
        /// </summary>
        public void ProgressIt(float progress)
        {
            _imgAdBg.fillAmount = progress > 1.0f ? 1.0f : progress;
        }

        public int GetState()
        {
            return _state;
        }

        /// <summary>
        /// The panel uses this to decide whether a tap in state 0 sends the notification.
        /// </summary>
        public bool GetADImgState()
        {
            return _imgAdImg.gameObject.activeSelf;
        }

        /// <summary>
        /// The activeSelf checks call SetActive only when a change is needed. A value other than 0,
        /// 1 or 2 is stored in _state but leaves the visuals as they were.
        /// </summary>
        public void SetState(int state)
        {
            _state = state;
            switch (state)
            {
                case 0:
                    if (_imgAdBg.gameObject.activeSelf == false)
                    {
                        _imgAdBg.gameObject.SetActive(true);
                    }
                    if (_imgAdImg.gameObject.activeSelf == false)
                    {
                        _imgAdImg.gameObject.SetActive(true);
                    }
                    if (_goActivity.gameObject.activeSelf == true)
                    {
                        _goActivity.gameObject.SetActive(false);
                    }
                    break;
                case 1:
                    if (_imgAdBg.gameObject.activeSelf == true)
                    {
                        _imgAdBg.gameObject.SetActive(false);
                    }
                    if (_imgAdImg.gameObject.activeSelf == true)
                    {
                        _imgAdImg.gameObject.SetActive(false);
                    }
                    if (_goActivity.gameObject.activeSelf == true)
                    {
                        _goActivity.gameObject.SetActive(false);
                    }
                    break;
                case 2:
                    if (_imgAdBg.gameObject.activeSelf == true)
                    {
                        _imgAdBg.gameObject.SetActive(false);
                    }
                    if (_imgAdImg.gameObject.activeSelf == true)
                    {
                        _imgAdImg.gameObject.SetActive(false);
                    }
                    if (_goActivity.gameObject.activeSelf == false)
                    {
                        _goActivity.gameObject.SetActive(true);
                    }
                    break;
            }

        }
    }
    #endregion
}
