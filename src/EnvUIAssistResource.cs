/*
 * Holds fourteen data tables, each a string-keyed dictionary built by its matching EnvUIAssistData
 * JSON loader. Every public property calls its private Load method before returning the field, so
 * a table is built on first read and reused afterwards. InitResource runs all fourteen loaders at
 * once to pay that cost up front. Calling InitResource again, or reading a property after it,
 * loads nothing more as long as each loader returned a dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvUIAssistResource
{
    private static Dictionary<string, UIResLoadData> _uiResLoad = null;
    /// <summary>
    /// Reading any of these properties may run the JSON load, so the first read of a table costs
    /// more than later reads.
    /// </summary>
    public static Dictionary<string, UIResLoadData> UIResLoad
    {
        get
        {
            // Loading before returning means callers never need InitResource first; without this
            // call the property would give null until InitResource ran.
            LoadUIResLoad();
            return _uiResLoad;
        }
    }

    /// <summary>
    /// UICtlShareData.Init reads this table with the level number as a string key, for example
    /// level 9 looks up "9", and then parses that row's Section as an int.
    /// </summary>
    private static Dictionary<string, UILevelSectionData> _uiLevelSection;

    public static Dictionary<string, UILevelSectionData> UILevelSection
    {
        get
        {
            LoadUILevelSection();
            return _uiLevelSection;
        }
    }

    private static Dictionary<string, UIRoleIDData> _uiRoleID;

    public static Dictionary<string, UIRoleIDData> UIRoleID
    {
        get
        {
            LoadUIRoleID();
            return _uiRoleID;
        }
    }

    private static Dictionary<string, UIAssistRoleIDData> _uiAssistRoleID;

    public static Dictionary<string, UIAssistRoleIDData> UIAssistRoleID
    {
        get
        {
            LoadUIAssistRoleID();
            return _uiAssistRoleID;
        }
    }

    private static Dictionary<string, UIRoleObjData> _uiRoleObj;

    public static Dictionary<string, UIRoleObjData> UIRoleObj
    {
        get
        {
            LoadUIRoleObj();
            return _uiRoleObj;
        }
    }

    private static Dictionary<string, UIEnvObjData> _uIEnvObj;

    public static Dictionary<string, UIEnvObjData> UIEnvObj
    {
        get
        {
            LoadUIEnvObj();
            return _uIEnvObj;
        }
    }

    private static Dictionary<string, UIAssistRoleObjData> _uiAssistRoleObj;

    public static Dictionary<string, UIAssistRoleObjData> UIAssistRoleObj
    {
        get
        {
            LoadUIAssistRoleObj();
            return _uiAssistRoleObj;
        }
    }

    private static Dictionary<string, UIShop2CardItemData> _uiShop2CardItem;
    public static Dictionary<string, UIShop2CardItemData> UiShop2CardItem
    {
        get
        {
            LoadUIShop2CardItem();
            return _uiShop2CardItem;
        }
    }
    private static Dictionary<string, UIShop2PropItemData> _uiShop2PropItem;
    public static Dictionary<string, UIShop2PropItemData> UiShop2PropItem
    {
        get
        {
            LoadUIShop2PropItem();
            return _uiShop2PropItem;
        }
    }
    private static Dictionary<string, UIEquipmentCardItemData> _uiEquipmentCardItem;
    public static Dictionary<string, UIEquipmentCardItemData> UiEquipmentCardItem
    {
        get
        {
            LoadUIEquipmentCardItem();
            return _uiEquipmentCardItem;
        }
    }
    private static Dictionary<string, UIEquipmentBulletItemData> _uiEquipmentBulletItem;
    public static Dictionary<string, UIEquipmentBulletItemData> UiEquipmentBulletItem
    {
        get
        {
            LoadUIEquipmentBulletItem();
            return _uiEquipmentBulletItem;
        }
    }
    private static Dictionary<string, UITurntableRewardItemData> _uiTurntableRewardItem;
    public static Dictionary<string, UITurntableRewardItemData> UiTurntableRewardItem
    {
        get
        {
            LoadUITurntableRewardItem();
            return _uiTurntableRewardItem;
        }
    }
    private static Dictionary<string, UITaskEveryDayItemData> _uiTaskEveryDayItem;
    public static Dictionary<string, UITaskEveryDayItemData> UiTaskEveryDayItem
    {
        get
        {
            LoadUITaskEveryDayItem();
            return _uiTaskEveryDayItem;
        }
    }
    private static Dictionary<string, UITaskAchievementItemData> _uITaskAchievementItem;
    public static Dictionary<string, UITaskAchievementItemData> UITaskAchievementItem
    {
        get
        {
            LoadUITaskAchievementItem();
            return _uITaskAchievementItem;
        }
    }

    /// <summary>
    /// The loaders run in the order listed here. Each one is a no-op once its field is set, so
    /// property reads made before this call just leave fewer tables to build.
    /// </summary>
    public static void InitResource()
    {
        LoadUIResLoad();
        LoadUILevelSection();
        LoadUIRoleID();
        LoadUIAssistRoleID();
        LoadUIRoleObj();
        LoadUIEnvObj();
        LoadUIAssistRoleObj();
        LoadUIShop2CardItem();
        LoadUIShop2PropItem();
        LoadUIEquipmentCardItem();
        LoadUIEquipmentBulletItem();
        LoadUITurntableRewardItem();
        LoadUITaskEveryDayItem();
        LoadUITaskAchievementItem();
    }

    /// <summary>
    /// Every Load method below follows the same pattern: the field stays null until its loader
    /// returns a dictionary, and a null result leaves the table to be tried again on the next
    /// property read or InitResource call.
    /// </summary>
    private static void LoadUIResLoad()
    {
        // Null is the only not-yet-loaded marker, so an empty dictionary counts as loaded and is
        // never reloaded.
        if (null == _uiResLoad)
        {
            // The dictionary is stored as returned and handed out directly by the property, so
            // every caller shares this one instance and sees any change made through it.
            _uiResLoad = EnvUIAssistData.LoadJson_UIResLoad();
        }
    }

    private static void LoadUILevelSection()
    {
        if (null == _uiLevelSection)
        {
            _uiLevelSection = EnvUIAssistData.LoadJson_UILevelSection();
        }
    }

    private static void LoadUIRoleID()
    {
        if (null == _uiRoleID)
        {
            _uiRoleID = EnvUIAssistData.LoadJson_UIRoleID();
        }
    }

    private static void LoadUIAssistRoleID()
    {
        if (null == _uiAssistRoleID)
        {
            _uiAssistRoleID = EnvUIAssistData.LoadJson_UIAssistRoleID();
        }
    }

    private static void LoadUIRoleObj()
    {
        if (null == _uiRoleObj)
        {
            _uiRoleObj = EnvUIAssistData.LoadJson_UIRoleObj();
        }
    }

    private static void LoadUIEnvObj()
    {
        if (null == _uIEnvObj)
        {
            _uIEnvObj = EnvUIAssistData.LoadJson_UIEnvObj();
        }
    }

    private static void LoadUIAssistRoleObj()
    {
        if (null == _uiAssistRoleObj)
        {
            _uiAssistRoleObj = EnvUIAssistData.LoadJson_UIAssistRoleObj();
        }
    }

    private static void LoadUIShop2CardItem()
    {
        if (null == _uiShop2CardItem)
        {
            _uiShop2CardItem = EnvUIAssistData.LoadJson_UIShop2CardItem();
        }
    }
    private static void LoadUIShop2PropItem()
    {
        if (null == _uiShop2PropItem)
        {
            _uiShop2PropItem = EnvUIAssistData.LoadJson_UIShop2PropItem();
        }
    }
    private static void LoadUIEquipmentCardItem()
    {
        if (null == _uiEquipmentCardItem)
        {
            _uiEquipmentCardItem = EnvUIAssistData.LoadJson_UIEquipmentCardItem();
        }
    }
    private static void LoadUIEquipmentBulletItem()
    {
        if (null == _uiEquipmentBulletItem)
        {
            _uiEquipmentBulletItem = EnvUIAssistData.LoadJson_UIEquipmentBulletItem();
        }
    }
    private static void LoadUITurntableRewardItem()
    {
        if (null == _uiTurntableRewardItem)
        {
            _uiTurntableRewardItem = EnvUIAssistData.LoadJson_UITurntableRewardItem();
        }
    }
    private static void LoadUITaskEveryDayItem()
    {
        if (null == _uiTaskEveryDayItem)
        {
            _uiTaskEveryDayItem = EnvUIAssistData.LoadJson_UITaskEveryDayItem();
        }
    }
    /// <summary>
    /// Last of the fourteen loaders. A new table needs four parts to match the rest: a field, a
    /// property that calls its loader, a loader like this one, and a line in InitResource. Without
    /// the InitResource line it only loads on first read.
    /// </summary>
    private static void LoadUITaskAchievementItem()
    {
        if (null == _uITaskAchievementItem)
        {
            _uITaskAchievementItem = EnvUIAssistData.LoadJson_UITaskAchievementItem();
        }
    }
}
