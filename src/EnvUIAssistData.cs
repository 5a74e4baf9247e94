/*
 * Each static loader reads one named TextAsset table, walks the row array held at index 0 of the
 * parsed root, and builds a dictionary from each row's ID to the Data object of a fresh row
 * wrapper. Field values are copied with ToString, so every property ends up as text whatever its
 * JSON type. Only the wrapper's Data is kept, so a row's ID survives only as its dictionary key.
 * The loaders share no state and may be called in any order.
 */
using System.Collections.Generic;
using PackJson;

/// <summary>
/// Turns the interface JSON tables into dictionaries keyed by ID, as EnvWorldAssistData does for
/// the world tables. Each loader returns null when its table is missing; UIResLoad, UIRoleID,
/// UIAssistRoleID and UIAssistRoleObj ship none, since nothing that runs reads them.
/// </summary>
public class EnvUIAssistData
{
    /// <summary>
    /// Each constant is a resource name passed to Resources.Load through LoadJsonBase.LoadDataPath,
    /// so it names a TextAsset under a Resources folder, given without its file extension.
    /// </summary>
    private const string UIResLoadPath = "EnvUIResLoad";
    private const string UILevelSectionPath = "EnvUILevelSection";
    private const string UIRoleIDPath = "EnvUIRoleID";
    private const string UIAssistRoleIDPath = "EnvUIAssistRoleID";
    private const string UIRoleObjPath = "EnvUIRoleObj";
    private const string UIEnvObjPath = "EnvUIEnvObj";
    private const string UIAssistRoleObjPath = "EnvUIAssistRoleObj";
    private const string UIShop2CardItemPath = "EnvUIShop2CardItem";
    private const string UIShop2PropItemPath = "EnvUIShop2PropItem";
    private const string UIEquipmentCardItemPath = "EnvUIEquipmentCardItem";
    private const string UIEquipmentBulletItemPath = "EnvUIEquipmentBulletItem";
    private const string UITurntableRewardItemPath = "EnvUITurntableRewardItem";
    private const string UITaskEveryDayItemPath = "EnvUITaskEveryDayItem";
    private const string UITaskAchievementItemPath = "EnvUITaskAchievementItem";

    /// <summary>
    /// Only the ID of each row is read; the value stored under it is the UIResLoad wrapper's Data,
    /// with nothing from the table copied into it.
    /// </summary>
    public static Dictionary<string, UIResLoadData> LoadJson_UIResLoad()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIResLoadPath);
        // Null here means the asset itself is absent; a table that exists but has an empty row
        // array returns an empty dictionary instead, so callers must tell the two apart.
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIResLoadData> dataDic = new Dictionary<string, UIResLoadData>();
        // Rows come from jsonData[0], the first element of the parsed root; the loop bound is that
        // array's Count, so a table with zero rows skips the loop entirely.
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIResLoad data = new UIResLoad();
            data.ID = jsonData[0][i]["ID"].ToString();
            // Dictionary.Add throws on a repeated key, so each ID must be unique within a table; a
            // duplicate aborts the whole load and the partly filled dictionary is lost.
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UILevelSectionData> LoadJson_UILevelSection()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UILevelSectionPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UILevelSectionData> dataDic = new Dictionary<string, UILevelSectionData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UILevelSection data = new UILevelSection();
            data.ID = jsonData[0][i]["ID"].ToString();

            // Each row's fields sit in a nested Data object beside ID, and every key is looked up
            // by its exact name.
            JsonData dataJson = jsonData[0][i]["Data"];
            // Example: a row with ID "1" and Data {Section "3", BulletList "5|5|8"} ends up as
            // dataDic["1"] with Section "3" and BulletList "5|5|8", both kept as strings.
            data.Data.Section = dataJson["Section"].ToString();
            data.Data.BulletList = dataJson["BulletList"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIRoleIDData> LoadJson_UIRoleID()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIRoleIDPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIRoleIDData> dataDic = new Dictionary<string, UIRoleIDData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIRoleID data = new UIRoleID();
            // ID goes through ToString as well, so the dictionary key is the text ToString gives
            // for it, whatever its JSON type.
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Price is the row's only field and is copied as text, with no range or format check.
            data.Data.Price = dataJson["Price"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIAssistRoleIDData> LoadJson_UIAssistRoleID()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIAssistRoleIDPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIAssistRoleIDData> dataDic = new Dictionary<string, UIAssistRoleIDData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIAssistRoleID data = new UIAssistRoleID();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Same shape as LoadJson_UIRoleID, but into a separate dictionary, so a role and an
            // assist can use the same ID without clashing.
            data.Data.Price = dataJson["Price"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIRoleObjData> LoadJson_UIRoleObj()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIRoleObjPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIRoleObjData> dataDic = new Dictionary<string, UIRoleObjData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIRoleObj data = new UIRoleObj();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Only Path is copied; LoadJson_UIEnvObj below reads the same single field from its
            // own table.
            data.Data.Path = dataJson["Path"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIEnvObjData> LoadJson_UIEnvObj()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIEnvObjPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIEnvObjData> dataDic = new Dictionary<string, UIEnvObjData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIEnvObj data = new UIEnvObj();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // The value is only the path string; loading the asset it names is left to whoever
            // reads the entry.
            data.Data.Path = dataJson["Path"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIAssistRoleObjData> LoadJson_UIAssistRoleObj()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIAssistRoleObjPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIAssistRoleObjData> dataDic = new Dictionary<string, UIAssistRoleObjData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIAssistRoleObj data = new UIAssistRoleObj();
            data.ID = jsonData[0][i]["ID"].ToString();
            // UIAssistRoleObjData declares no fields, so nothing under Data is read and each ID
            // maps to an empty object.
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIShop2CardItemData> LoadJson_UIShop2CardItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIShop2CardItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIShop2CardItemData> dataDic = new Dictionary<string, UIShop2CardItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIShop2CardItem data = new UIShop2CardItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Four fields are copied per row; all of them stay as text here, and turning any into
            // a number is left to whoever reads the entry.
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.FirstBuy = dataJson["FirstBuy"].ToString();
            data.Data.NextMul = dataJson["NextMul"].ToString();
            data.Data.Diamond = dataJson["Diamond"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIShop2PropItemData> LoadJson_UIShop2PropItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIShop2PropItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIShop2PropItemData> dataDic = new Dictionary<string, UIShop2PropItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIShop2PropItem data = new UIShop2PropItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Path, Gold, SalePer and EarningPer are copied as text, each read by the key spelled
            // exactly as the field name.
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.Gold = dataJson["Gold"].ToString();
            data.Data.SalePer = dataJson["SalePer"].ToString();
            data.Data.EarningPer = dataJson["EarningPer"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIEquipmentCardItemData> LoadJson_UIEquipmentCardItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIEquipmentCardItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIEquipmentCardItemData> dataDic = new Dictionary<string, UIEquipmentCardItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIEquipmentCardItem data = new UIEquipmentCardItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Each card row keeps Name, Path, Power and MaxPower as separate strings; no check
            // relates Power to MaxPower here.
            data.Data.Name = dataJson["Name"].ToString();
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.Power = dataJson["Power"].ToString();
            data.Data.MaxPower = dataJson["MaxPower"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UIEquipmentBulletItemData> LoadJson_UIEquipmentBulletItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UIEquipmentBulletItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UIEquipmentBulletItemData> dataDic = new Dictionary<string, UIEquipmentBulletItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UIEquipmentBulletItem data = new UIEquipmentBulletItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Three fields per bullet row, read the same way as the card rows in
            // LoadJson_UIEquipmentCardItem.
            data.Data.Name = dataJson["Name"].ToString();
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.Price = dataJson["Price"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UITurntableRewardItemData> LoadJson_UITurntableRewardItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UITurntableRewardItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UITurntableRewardItemData> dataDic = new Dictionary<string, UITurntableRewardItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UITurntableRewardItem data = new UITurntableRewardItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Reward is the only field; its text is stored as given, with no splitting or parsing.
            data.Data.Reward = dataJson["Reward"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UITaskEveryDayItemData> LoadJson_UITaskEveryDayItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UITaskEveryDayItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UITaskEveryDayItemData> dataDic = new Dictionary<string, UITaskEveryDayItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UITaskEveryDayItem data = new UITaskEveryDayItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // TargetCount, Gold, Diamond and Path are copied in that order; the order does not
            // matter, since each is an independent lookup by key.
            data.Data.TargetCount = dataJson["TargetCount"].ToString();
            data.Data.Gold = dataJson["Gold"].ToString();
            data.Data.Diamond = dataJson["Diamond"].ToString();
            data.Data.Path = dataJson["Path"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        return dataDic;
    }

    public static Dictionary<string, UITaskAchievementItemData> LoadJson_UITaskAchievementItem()
    {
        JsonData jsonData = LoadJsonBase.LoadDataPath(UITaskAchievementItemPath);
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<string, UITaskAchievementItemData> dataDic = new Dictionary<string, UITaskAchievementItemData>();
        for (int i = 0; i < jsonData[0].Count; i++)
        {
            UITaskAchievementItem data = new UITaskAchievementItem();
            data.ID = jsonData[0][i]["ID"].ToString();

            JsonData dataJson = jsonData[0][i]["Data"];
            // Six fields are copied per row, more than in any other table here, each looked up by
            // name in the row's nested Data object.
            data.Data.Level = dataJson["Level"].ToString();
            data.Data.TargetCount = dataJson["TargetCount"].ToString();
            data.Data.Diamond = dataJson["Diamond"].ToString();
            data.Data.Path = dataJson["Path"].ToString();
            data.Data.Name = dataJson["Name"].ToString();
            data.Data.AchievementInfo = dataJson["AchievementInfo"].ToString();
            dataDic.Add(data.ID, data.Data);
        }
        // Nothing is cached; each call reparses the asset and returns a fresh dictionary, so
        // callers keep their own reference.
        return dataDic;
    }
}
