/*
 * Keeps one player record in memory, created on first Instance access from a text file in the
 * persistent data path, or from the field defaults when no file exists. Save and Load both walk
 * the public instance fields by reflection, so every public field is stored and restored by name
 * without extra code. After writing, Save notifies UICallBackManager so listeners reread the new
 * values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's saved data; Save writes every field to the data folder and tells the registered
/// panels to refresh.
/// </summary>
public class MusicPlayerData
{
    private const string FileName = "MusicPlayerData.txt";
    /// <summary>
    /// Length of the three per-level strings below: Zeros(40) gives forty "0" entries joined by
    /// '|', 79 characters in all.
    /// </summary>
    private const int CardLevelCount = 40;

    private static MusicPlayerData _instance = null;
    public static MusicPlayerData Instance
    {
        get
        {
            if (_instance == null)
            {
                // Load runs once; later reads share this object, so changes stay in memory until
                // Save is called.
                _instance = Load();
            }
            return _instance;
        }
    }

    // 设置 (0 = off)
    public int music = (int)SwitchType.EStart;
    public int audio = (int)SwitchType.EStart;
    public int vibration = 0;
    public int inRewardLevel = 0;
    public int gameMode = 0;

    // 关卡
    public int gameLevel = 0;
    public int gameHellLevel = 0;
    public int selectRole = 0;
    public int selectAssist = 0;
    public int tricks = 0;

    // 货币
    public ulong gold = 0;
    public ulong diamond = 0;
    public ulong exp = 0;
    public int expLevel = 1;

    // 合成面板
    public string cardGameData = "4|1:1|1|0|0";
    public int cardGameRoleLevel = 1;
    public ulong cardGameOutput = 0;
    public string cardGameShopDataTimes = Zeros(CardLevelCount);
    public string cardGameHadDateTimes = Zeros(CardLevelCount);
    public string cardGameHadRewardTimes = Zeros(CardLevelCount);

    // 加速
    public int output5Time = 0;
    public int output2Time = 0;
    public int outputAccTime = 0;

    // 商店道具
    public int earningPer = 100;
    public int salePer = 0;
    public string roleShopLevel = "1|1";

    // 转盘
    public int turntable = 6;
    public string turntableTime = DateTime.Now.ToString();

    // 任务
    public int mergeCount = 0;
    public int mergeGet = 0;
    public int AdCount = 0;
    public int AdGet = 0;

    // 引导与解锁
    public string guildList = "0|0|0|0";
    public string roleList = "0|0|0|0";
    public string assistRoleList = "1|0|0|0|0";

    public string saveTime = DateTime.Now.ToString();

    private static string Zeros(int count)
    {
        return string.Join("|", Enumerable.Repeat("0", count));
    }

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, FileName); }
    }

    /// <summary>
    /// One "name=value" line per field; a first start (no file) keeps the defaults.
    /// </summary>
    public void Save()
    {
        using (var writer = new StreamWriter(FilePath))
        {
            foreach (var field in typeof(MusicPlayerData).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // Invariant culture writes numbers in the form that Load's Convert.ChangeType
                // parses back; field order does not matter, because Load matches fields by name.
                writer.WriteLine(field.Name + "=" + Convert.ToString(field.GetValue(this), CultureInfo.InvariantCulture));
            }
        }
        UICallBackManager.Instance.Order();
    }

    private static MusicPlayerData Load()
    {
        var data = new MusicPlayerData();
        if (!File.Exists(FilePath))
        {
            return data;
        }
        foreach (var line in File.ReadAllLines(FilePath))
        {
            int split = line.IndexOf('=');
            // split > 0 skips lines without '=' (IndexOf gives -1) or with an empty name; names
            // that match no field are ignored, and fields absent from the file keep their
            // defaults.
            var field = split > 0 ? typeof(MusicPlayerData).GetField(line.Substring(0, split)) : null;
            if (field != null)
            {
                // Only the first '=' splits, so a value may itself contain '='; a value that
                // cannot convert, such as "abc" for an int, throws, leaving _instance null so the
                // next access tries again.
                field.SetValue(data, Convert.ChangeType(line.Substring(split + 1), field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        return data;
    }
}
