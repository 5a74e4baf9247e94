/// <summary>
/// Each value is the clip file name loaded from Resources/Audio and passed to
/// AudioManager.PlayAudio. The value is what gets loaded, so it may differ from the field name.
/// </summary>
public class AudioGlobalData
{
    //音乐
    //背景音乐
    public const string bgm = "backgound";
    //战斗音乐
    public const string bgm2 = "backgound2";

    //音效
    //开枪
    public const string tank1 = "tank1";
    //开枪2
    public const string tank2 = "tank2";
    //开枪3
    public const string tank3 = "tank3";
    //开枪4
    public const string tank4 = "tank4";
    //开技能
    public const string skill1 = "skill1";
    //开技能
    public const string skill2 = "skill2";
    //开技能
    public const string skill3 = "skill3";
    //胜利
    public const string win = "win";
    //结算
    public const string finish = "jiesuan";
    //失败
    public const string lose = "lose";
    //兑换
    public const string exp = "huixue";
    //升级
    public const string up = "up";
    //车合成
    public const string merge = "merge";
    //购车
    public const string buycar = "buycar";
    //按钮不可点
    public const string unEnough = "umenucl";
    //按钮点击
    public const string click = "button1";

    //离线收益
    public const string offlineGet = "lixian";

    //转盘获得
    public const string turntableGet = "getaward";

}
