/*
 * Central tuning values for the UI and gameplay code, grouped in regions by panel: timings,
 * counts, reward and progress-bar layout, effect radii and powers, turntable, offline and
 * acceleration settings, colours and render placement. The const members are fixed at compile
 * time. The static fields (Vector3, Color, List and a few float or bool values) are created when
 * the class is first used, and any caller can reassign them or, for the lists, change them in
 * place. Only BulletTrickRotV3 is built from another member.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICtlGlobal
{
    //
    //         MusicPanel     UI面板
    //            5级             3级         1级                             引导               3级             5级               7级
    //                                                       ☆...☆     ☆...☆      ☆...☆  ☆...☆     ☆...☆  ☆...☆            
    //        ☆...☆  ☆...☆ ☆...☆  Reward      ☆...☆  ☆...☆ ☆...☆    ☆...☆     ☆...☆  ☆...☆     ☆...☆  ☆...☆  ☆...☆     Section
    //

    #region First Loading

    /// <summary>
    /// 开始面板->Loading->主面板
    /// </summary>
    public const float FirstPanelLoadingTime = 2;

    #endregion

    #region 游戏界面

    public const float RunPanelReadyTime = 0.5f;
    public const bool UsePreReadyTimeAni = false;
    public const int RunPanelMaxTrickCount = 5;

    #endregion

    #region 通用

    public const int UiMaxLevel = 3;

    #region 奖励进度条

    /// <summary>
    /// Same set of settings as the Section group below, but with different values. This group fixes
    /// the section count at 3 (RewardUseFixedSection is true), while Section leaves fixing off with
    /// a count of 5. The level-time value is 2 here against 1 there.
    /// </summary>
    public const int RewardMaxInit = 5;
    public const int RewardMaxSectionTime = 2;
    public const int RewardMaxLevelTime = 2;
    public const bool RewardUseFixedSection = true;
    public const int RewardFixedSectionCount = 3;
    public const int RewardLevel = 0;

    /// <summary>
    /// 当前关 则Pos为第一排 例如当前是9关则Pos = (0,180)
    /// </summary>
    public static Vector3 RewardInitPosV3 = new Vector3(0, -180);
    /// <summary>
    /// Both positions use the two-argument Vector3 constructor, which leaves z at 0.
    /// </summary>
    public static Vector3 RewardBgInitPosV3 = new Vector3(0, -180);
    #endregion

    #region 进度条

    /// <summary>
    /// 秘诀：右下第一个点，与最后一个点 都要为 130像素，不够用水晶补充
    /// </summary>
    public const int SectionUiTextHeight = -210;

    /// <summary>
    /// 显示进度的UI是数字需要特殊处理，保证所有的文本文字在右下第一个阶段时显示水晶
    /// </summary>
    public const int SectionUiTextOffsetX = 60;
    public const int SectionMaxInit = 5;
    public const int SectionMaxSectionTime = 2;
    public const int SectionMaxLevelTime = 1;
    public const bool SectionUseFixedSection = false;
    public const int SectionFixedSectionCount = 5;
    public static Vector3 SectionInitPosV3 = new Vector3(0, -180);

    #endregion

    #region 滑动

    public const int MaxScrollViewCount = 12;

    #endregion

    //Musics

    public const string MusicFirstPanel = "MusicFirstPanel";
    public const string MusicLoadingPanel = "MusicLoadingPanel";
    public const string MusicMainPanel = "MusicMainPanel";
    public const string MusicRunPanel = "MusicRunPanel";
    public const string MusicSettingPanel = "MusicSettingPanel";
    public const string MusicPausePanel = "MusicPausePanel";
    public const string MusicFinishPanel = "MusicFinishPanel";
    public const string MusicGuidePanel = "MusicGuidePanel";
    public const string MusicGuidePanel2 = "MusicGuidePanel2";
    public const string MusicFailurePanel = "MusicFailurePanel";
    public const string MusicRebornPanel = "MusicRebornPanel";
    public const string MusicTipPanel = "MusicTipPanel";
    public const string MusicShopPanel = "MusicShopPanel";
    public const string MusicExitPanel = "MusicExitPanel";
    public const string MusicOfflinePanel = "MusicOfflinePanel";
    public const string MusicShopPanel2 = "MusicShopPanel2";
    public const string MusicEquipmentPanel = "MusicEquipmentPanel";
    public const string MusicTurntablePanel = "MusicTurntablePanel";
    public const string MusicTurntableRewardPanel = "MusicTurntableRewardPanel";
    public const string MusicAcceleratePanel = "MusicAcceleratePanel";
    public const string MusicMainGoldPanel = "MusicMainGoldPanel";
    public const string MusicUnLockCardPanel = "MusicUnLockCardPanel";
    public const string MusicExpRewardsPanel = "MusicExpRewardsPanel";
    public const string MusicTaskPanel = "MusicTaskPanel";

    #endregion

    #region 商店界面

    public const int RandomLuckyCount = 12;

    #endregion

    #region 运行界面

    public const bool UseFingerTip = false;
    public const float DelayShowRebornTime = 1.2f;

    /// <summary>
    /// 用作统计数据的时间周期
    /// </summary>
    public const float StatisticalTime = 1;

    #endregion



    #region 结算界面

    public const int UnlockLevel = 5;

    #region 失败界面

    public const float RebornPanelCountDownTime = 5;
    public const int RebornRestartADMax = 8;

    #endregion

    #region 结算界面

    public const float FinishPanelContinueDelayTime = 2f;
    public const float DelayGoldTime = 1;
    public const int FinishRewardDiamond = 2;
    public const string LevelZeroName = "指引引导关";
    public const string LevelZeroHellName = "地狱引导关";
    public const int FinishNormalMul = 3;
    public const int FinishRewardMul = 5;
    public const int RewardAdGold = 300;

    #endregion

    #endregion

    public const bool UseExternalCtl = false;

    /// <summary>
    /// 模型换装时 动作不同
    /// </summary>
    public static List<string> UIRoleIdleAniName = new List<string>() { "Idle" };
    /// <summary>
    /// HellSpeed is 1.5 times NormalSpeed. UICtlShareData.ModeSpeed starts at 1.0, the same as
    /// NormalSpeed.
    /// </summary>
    public const float NormalSpeed = 1f;
    public const float HellSpeed = 1.5f;

    public const string ShootInEffect = "2031";
    public const int VictoryCount = 5;

    /// <summary>
    /// //爆炸物爆炸 的相关参数
    /// </summary>
    public const float ExplosionRadiu = 10;
    public const float ExplosionPower = 5000;

    /// <summary>
    /// 子弹爆炸的相关参数
    /// </summary>
    public const float BulletExplosionRadiu = 0.3f;
    public const float BulletExplosionPower = 2000;

    /// <summary>
    /// 电磁炮的相关参数 Value TimeScale(0,1](0,9]
    /// </summary>
    public const float BulletMagentRadiu = 0.1f;
    public const float BulletMagentPower = 85;

    /// <summary>
    /// 机关的相关参数
    /// </summary>
    public const float BulletTrickRadiu = 0.7f;
    /// <summary>
    /// z takes the value of ExplosionRadiu, so changing that radius also changes this vector; with
    /// the value shown it is (0, 0, 10).
    /// </summary>
    public static Vector3 BulletTrickRotV3 = new Vector3(0, 0, ExplosionRadiu);

    /// <summary>
    /// 连锁的相关参数
    /// </summary>
    public const float BulletChainRadiu = 0.3f;

    /// <summary>
    /// 进行粘连等操作延迟的时间
    /// </summary>
    public const float DelayMeshTime = 0.05f;

    #region 挂机界面

    /// <summary>
    /// 挂机最大时间
    /// </summary>
    public const int MaxOfflineHour = 1;
    public const int MinOfflineMinute = 1;
    public const int MinOfflineOutPut = 100;

    /// <summary>
    /// 是否启用挂机
    /// </summary>
    public const bool UseOffline = true;

    #endregion

    #region 商城界面

    /// <summary>
    /// 是否启用 看游戏得水晶页面
    /// </summary>
    public const bool UseShowViewGame = true;

    /// <summary>
    /// 每天领取金币上限
    /// </summary>
    public const int MaxStatisticalGoldTime = 2;

    #endregion

    #region 转盘界面

    /// <summary>
    /// MaxTurntableCount is 6, and TurntableCircleAddList and TurntableRatio hold six entries each.
    /// The add list steps z by 60 from 0 to 300, six even offsets around 360.
    /// </summary>
    public const int MaxTurntableCount = 6;
    public static Color TurntableNormal = Color.white;
    public static Color TurntableLock = Color.black;
    public const int TurntableDiamond = 5;
    public static float MaxTurntableTime = 2f;
    public static Vector3 TurntableCircles = new Vector3(0, 0, -1800);

    /// <summary>
    /// 转盘角度的时间有一个差值
    /// </summary>
    public static List<Vector3> TurntableCircleAddList = new List<Vector3>() {  new Vector3(0, 0, 0),
        new Vector3(0, 0, 60),
        new Vector3(0, 0, 120),
        new Vector3(0, 0, 180),
        new Vector3(0, 0, 240),
        new Vector3(0, 0, 300)};

    /// <summary>
    /// The list is ascending and ends at 100. The gaps, counting from 0, are 35, 35, 13, 10, 5 and
    /// 2.
    /// </summary>
    public static List<int> TurntableRatio = new List<int>() { 35, 70, 83, 93, 98, 100 };
    public const float DelayShowTurntableRewardTime = .5f;

    #endregion

    #region 加速界面

    public const int Output2TimeDuration = 180;
    public const int Output5TimeDuration = 180;
    public const int AccelerateSecondes = 150;
    public const int AccelerateDiamond = 3;
    public const int AccelerateMaxProcess = 1800;
    /// <summary>
    /// Min holds +80 on z and Max holds -80, so the Min end carries the larger z value.
    /// </summary>
    public static Vector3 AcceleratePointMinAngle = new Vector3(0, 0, 80);
    public static Vector3 AcceleratePointMaxAngle = new Vector3(0, 0, -80);

    #endregion

    #region MusicUnLockCardPanel

    public const string UnLockCardLevelPrefix = "Lv.";

    #endregion

    /// <summary>
    /// Composite format string with one placeholder: string.Format(LoadingFormat, 45) gives the
    /// prefix followed by 45%.
    /// </summary>
    public const string LoadingFormat = "加载中...{0}%";

    /// <summary>
    /// UIColor 相关shader参数
    /// </summary>
    public const string UIColor = "Custom/UIColor";

    public const string FixedColor = "_FixedColor";
    /// <summary>
    /// PriceNotEnough's components equal 56/255, 180/255 and 18/255 in byte terms. PriceEnough and
    /// UnLockColor are both opaque white, and LockColor is opaque black.
    /// </summary>
    public static Color PriceEnough = new Color(1, 1, 1, 1);
    public static Color PriceNotEnough = new Color(0.21960784f, 0.7058824f, 0.07058824f, 1);
    public static Color LockColor = new Color(0, 0, 0, 1f);
    public static Color UnLockColor = new Color(1, 1, 1, 1f);

    /// <summary>
    /// Position, rotation and size are static fields rather than consts, so runtime code can change
    /// this render setup.
    /// </summary>
    public static Vector3 UIRenderPosition = new Vector3(-10, 4.5f, 0.5f);
    public static Vector3 UIRenderRotation = new Vector3(17.5f, 90, 0);
    public static float UIRenderSize = 31;

    /// <summary>
    /// The other Use flags are const, but UseGuild is a static field and can be switched at
    /// runtime.
    /// </summary>
    public static bool UseGuild = true;
}
