/*
 * Static helpers that read and change the shared MusicPlayerData.Instance record: gold and
 * diamonds, game mode and level, unlock flags, card-game counters, boost timers and settings. Most
 * mutators call Save right after the change. SetPropSalePer, SetPropEarningPer, CardGameHadRecord,
 * CardGameRewardRecord and the merge and ad counters only change memory and wait for a later Save.
 * Several fields are pipe-separated integer lists, read by splitting on '|'. The role lists are
 * indexed from zero; the card-game and guild lists are indexed from one. Large numbers are
 * shortened for display by ChangeBigNumToKMB.
 */
using System;
using System.Collections.Generic;

public class MusicPlayerDataAssist{
    /// <summary>
    /// Unit thresholds for ChangeBigNumToKMB, from 10^18 down to 10^3, each a thousand times the
    /// next.
    /// </summary>
    private static ulong abNum = 1000000000000000000;
    private static ulong aaNum = 1000000000000000;
    private static ulong tNum = 1000000000000;
    private static ulong bNum = 1000000000;
    private static ulong mNum = 1000000;
    private static ulong kNum = 1000;

    /// <summary>
    /// Scratch values written by AddGold_Time_5_2_Acc: how many seconds of each boost were used up
    /// in the current interval. Being static, they keep the amounts from the last call.
    /// </summary>
    private static int output5Time = 0;
    private static int output2Time = 0;
    private static int accTime = 0;

    /// <summary>
    /// Starting value for the minimum search in GetLockMiniGold. A result still equal to it means
    /// no locked item priced below it was found.
    /// </summary>
    private const ulong MINIVALUE = 999999999;
    
    /// <summary>
    /// Picks the level counter of the active mode (mode 0 uses gameLevel, any other mode
    /// gameHellLevel) and caps it at 3. For example, level 7 gives 3 and level 2 gives 2.
    /// </summary>
    public static int GetSectionLevel(){
        int sectionLevel = MusicPlayerData.Instance.gameMode == 0 ? MusicPlayerData.Instance.gameLevel : MusicPlayerData.Instance.gameHellLevel;  

        if (sectionLevel > 3)
        {
            sectionLevel = 3;
        }
        return sectionLevel;

    }

    public static int GetCurLevel()
    {
        return MusicPlayerData.Instance.gameMode == 0 ? MusicPlayerData.Instance.gameLevel : MusicPlayerData.Instance.gameHellLevel;
    }

    /// <summary>
    /// Toggles between modes 0 and 1. Any other stored value is left as it is but still saved.
    /// </summary>
    public static void SetGameMode(){
        if(MusicPlayerData.Instance.gameMode == 0){
            MusicPlayerData.Instance.gameMode = 1;
        }else if(MusicPlayerData.Instance.gameMode == 1){
            MusicPlayerData.Instance.gameMode = 0;
        }
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Same 0/1 toggle as SetGameMode, applied to the vibration flag that Shake reads.
    /// </summary>
    public static void SetVibration(){
        if(MusicPlayerData.Instance.vibration == 0){
            MusicPlayerData.Instance.vibration = 1;
        }else if(MusicPlayerData.Instance.vibration == 1){
            MusicPlayerData.Instance.vibration = 0;
        }
        MusicPlayerData.Instance.Save();
    }

    public static void SetMusic(){
        if(MusicPlayerData.Instance.music == 0){
            MusicPlayerData.Instance.music = 1;
        }else if(MusicPlayerData.Instance.music == 1){
            MusicPlayerData.Instance.music = 0;
        }
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Advances only the counter of the active mode, using the same choice as GetCurLevel.
    /// </summary>
    public static void SetLevel()
    {
        if (MusicPlayerData.Instance.gameMode == 0)
        {
            MusicPlayerData.Instance.gameLevel++;
        }
        else
        {
            MusicPlayerData.Instance.gameHellLevel++;
        }
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Level 0 of each mode returns a fixed label for that mode. Any other level returns the shared
    /// prefix followed by the level number.
    /// </summary>
    public static string GetFinishName()
    {
        if (MusicPlayerData.Instance.gameMode == 0)
        {
            if (MusicPlayerData.Instance.gameLevel == 0)
            {
                return "指引引导关";
            }
            return "关卡 " + MusicPlayerData.Instance.gameLevel;
        }
        else
        {
            if (MusicPlayerData.Instance.gameHellLevel == 0)
            {
                return "地狱引导关";
            }
            return "关卡 " + MusicPlayerData.Instance.gameHellLevel;
        }
    }

    public static bool isRewardMode()
    {
        return false;
    }

    public static void SetRewardMode(bool flag)
    {
        MusicPlayerData.Instance.inRewardLevel = flag?1:0;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// roleList holds one pipe-separated entry per role, indexed from zero. For example, "1|0|0"
    /// with index 2 becomes "1|0|1". An index past the end is ignored and nothing is saved.
    /// </summary>
    public static void SetRole(int index){
        string str = string.Empty;
        string[] temp = MusicPlayerData.Instance.roleList.Split('|');
        if(temp.Length > index){
            temp[index] = "1";
            for(int i = 0; i < temp.Length; i++){
                str += temp[i] + "|";
            }
            // Drops the trailing separator that the loop adds after the last entry.
            str = str.Substring(0,str.Length-1); 
            MusicPlayerData.Instance.roleList = str;
            MusicPlayerData.Instance.Save();
        }
    }

    //设置协助角色
    public static void SetAssistRole(int index)
    {
        string str = string.Empty;
        string[] temp = MusicPlayerData.Instance.assistRoleList.Split('|');
        // Same zero-based unlock as SetRole, applied to assistRoleList.
        if (temp.Length > index)
        {
            temp[index] = "1";
            for (int i = 0; i < temp.Length; i++)
            {
                str += temp[i] + "|";
            }
            str = str.Substring(0, str.Length - 1);
            MusicPlayerData.Instance.assistRoleList = str;
            MusicPlayerData.Instance.Save();
        }
    }

    /// <summary>
    /// Zero-based lookup, where 1 means unlocked as SetRole writes it. An index out of range or an
    /// entry that is not a number throws.
    /// </summary>
    public static int GetRole(int index){
        string[] temp = MusicPlayerData.Instance.roleList.Split('|');
        return int.Parse(temp[index]);
    }

    public static int GetAssist(int index){
        string[] temp = MusicPlayerData.Instance.assistRoleList.Split('|');
        return int.Parse(temp[index]);
    }

    public static void AddGold(ulong count){
        MusicPlayerData.Instance.gold += count;
        MusicPlayerData.Instance.Save();
    }

    public static void AddGold_Time_5_2_Acc(ulong count , int interval){
        // Each boost pool gives up at most interval seconds per call and keeps the rest. A pool
        // smaller than interval is emptied completely.
        if(MusicPlayerData.Instance.output5Time >= interval){
            output5Time = interval;
            MusicPlayerData.Instance.output5Time -= interval;
        }else{
            output5Time = MusicPlayerData.Instance.output5Time;
            MusicPlayerData.Instance.output5Time = 0;
        }        
        if(MusicPlayerData.Instance.output2Time >= interval){
            output2Time = interval;
            MusicPlayerData.Instance.output2Time -= interval;
        }else{
            output2Time = MusicPlayerData.Instance.output2Time;
            MusicPlayerData.Instance.output2Time = 0;
        }  
        if(MusicPlayerData.Instance.outputAccTime >= interval){
            accTime = interval;
            MusicPlayerData.Instance.outputAccTime -= interval;
        }else{
            accTime = MusicPlayerData.Instance.outputAccTime;
            MusicPlayerData.Instance.outputAccTime = 0;
        }  
        // Gold earned is count × (interval + 5×boost5 + 2×boost2) × (2 if any accelerate seconds
        // were used, else 1) × earningPer/100, truncated to whole units. For example, interval 10,
        // output5Time 4, output2Time 20, no acceleration and earningPer 150 use 4 and 10 seconds,
        // giving (10+20+20)×1.5 = 75 per count.
        MusicPlayerData.Instance.gold += count * (ulong)((interval + output5Time*5 + output2Time*2) * (1 + (accTime == 0 ? 0 : 1)) * (1f * MusicPlayerData.Instance.earningPer / 100f));
        // Stamps the local time as text in the current culture's format.
        MusicPlayerData.Instance.saveTime = DateTime.Now.ToString();
        MusicPlayerData.Instance.Save();
    }

    public static void SetGold(ulong count){
        MusicPlayerData.Instance.gold = count;
        MusicPlayerData.Instance.Save();
    }

    public static bool IsEnoughGold(ulong count){
        if(MusicPlayerData.Instance.gold >= count){  
            return true;
        }else{
            return false;
        }     
    }

    /// <summary>
    /// Deducts only when the balance covers count, so gold never drops below zero. The return value
    /// says whether the deduction happened.
    /// </summary>
    public static bool MiniGold(ulong count){
        if(MusicPlayerData.Instance.gold >= count){  
            MusicPlayerData.Instance.gold -= count;
            MusicPlayerData.Instance.Save();
            return true;
        }else{
            return false;
        }     
    }

    /// <summary>
    /// Works like MiniGold, but also adds one to the purchase counter for item index (one-based, so
    /// index must be 1 or more) in cardGameShopDataTimes. For example, "0|3" with index 2 becomes
    /// "0|4".
    /// </summary>
    public static bool MiniGold_PurchaseRecord(ulong count,int index){
        if(MusicPlayerData.Instance.gold >= count){  
            string str = string.Empty;
            string[] temp = MusicPlayerData.Instance.cardGameShopDataTimes.Split('|');
            temp[index-1] = (int.Parse(temp[index-1]) +1).ToString();
            for(int i = 0; i < temp.Length; i++){
                str += temp[i] + "|";
            }
            MusicPlayerData.Instance.cardGameShopDataTimes = str.Substring(0,str.Length-1);
            MusicPlayerData.Instance.gold -= count;
            MusicPlayerData.Instance.Save();
            return true;
        }else{
            return false;
        }     
    }

    public static void AddDiamond(ulong count){
        MusicPlayerData.Instance.diamond += count;
        MusicPlayerData.Instance.Save();
    }

    public static void SetDiamond(ulong count){
        MusicPlayerData.Instance.diamond = count;
        MusicPlayerData.Instance.Save();
    }

    public static bool IsEnoughtDiamond(ulong count){
        if(MusicPlayerData.Instance.diamond >= count){
            return true;
        }else{
            return false;
        }
    }

    /// <summary>
    /// Same check-then-deduct rule as MiniGold, applied to diamonds.
    /// </summary>
    public static bool MiniDiamond(ulong count){
        if(MusicPlayerData.Instance.diamond >= count){
            MusicPlayerData.Instance.diamond -= count;
            MusicPlayerData.Instance.Save();
            return true;
        }else{
            return false;
        }
    }

    public static void AddExp(ulong count){
        MusicPlayerData.Instance.exp += count;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Calls SystemAndroidCaller.Instance.Shake only when the vibration flag is 1.
    /// </summary>
    public static void Shake(){
        if(MusicPlayerData.Instance.vibration == 1){
            SystemAndroidCaller.Instance.Shake();
        }
    }

    public static  void SelectRoleAndAssist(int belongId,int indexId){
        // belongId 0 selects a runner role and 1 an assist; any other value does nothing.
        // Selection only happens when the chosen entry is unlocked (1), and the section view is
        // then refreshed.
        switch(belongId){
            case 0:
                if(GetRole(indexId) == 1){                  
                    SelectRole(indexId);       
                    EnvSectionAssist.RefreshPlayer(indexId);             
                }
                break;
            case 1:
                if(GetAssist(indexId) == 1){           
                    // The previous assist is read before SelectAssist overwrites it, so
                    // RefreshAssist receives both the old id and the new id.
                    int oldAssistId = MusicPlayerData.Instance.selectAssist;                   
                    SelectAssist(indexId);
                    EnvSectionAssist.RefreshAssist(oldAssistId, indexId);
                }
                break;
        }
    }
    
    public static void SelectRole(int index){
        MusicPlayerData.Instance.selectRole = index;
        MusicPlayerData.Instance.Save();
    }

    public static void SelectAssist(int index){
        MusicPlayerData.Instance.selectAssist = index;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Scans every role and assist still locked (entry 0), using each dictionary key as the
    /// zero-based list index, and keeps the lowest parsed Price. For example, locked prices 500 and
    /// 200 with 300 gold return true; with 150 gold they return false.
    /// </summary>
    public static bool GetLockMiniGold(){
        //小的代表下一把可以购买的东西
        ulong miniNum = MINIVALUE;
        //找到未锁的最低价跑者
        foreach(KeyValuePair<string,UIRoleIDData> kv in EnvUIAssistResource.UIRoleID){
            if(GetRole(int.Parse(kv.Key)) == 0){
                ulong price = ulong.Parse(kv.Value.Price);
                if (price < miniNum){
                    miniNum = price;
                }
            }
        }
        //找到未锁的最低价助手
        foreach(KeyValuePair<string, UIAssistRoleIDData> kv in EnvUIAssistResource.UIAssistRoleID)
        {
            if (GetAssist(int.Parse(kv.Key)) == 0)
            {
                ulong price = ulong.Parse(kv.Value.Price);
                if (price < miniNum)
                {
                    miniNum = price;
                }
            }
        }
        //没找到 返回false
        if(miniNum == 0 || miniNum == MINIVALUE){
            return false;
        }else{
            if (IsEnoughGold(miniNum))
            {
                return true;
            }
            else {
                return false;
            }
        } 
        
    }

    public static void SetCardGame2Data(string data,ulong outPutGold){
        MusicPlayerData.Instance.cardGameOutput = outPutGold;
        MusicPlayerData.Instance.cardGameData = data;
        MusicPlayerData.Instance.Save();
    }

         
    //主界面开关次数
    public static int GetCardGameShopDataTime_Main(int index){

        // One-based read of cardGameShopDataTimes. GetCardGameShopDataTime_Shop reads the same
        // list in the same way.
        return int.Parse(MusicPlayerData.Instance.cardGameShopDataTimes.Split('|')[index-1]); 
    }  

    //商店界面购买次数
    public static int GetCardGameShopDataTime_Shop(int index){
        return int.Parse(MusicPlayerData.Instance.cardGameShopDataTimes.Split('|')[index-1]);

    }


    /// <summary>
    /// Sets the sale percentage and increments the first of the two levels in roleShopLevel, so
    /// "2|5" becomes "3|5". No Save is called here.
    /// </summary>
    public static void SetPropSalePer(int count){
        MusicPlayerData.Instance.salePer = count;
        string[] temp = MusicPlayerData.Instance.roleShopLevel.Split('|');
        MusicPlayerData.Instance.roleShopLevel = (int.Parse(temp[0])+1) + "|" + temp[1];
    }

    /// <summary>
    /// Sets earningPer, the percentage that AddGold_Time_5_2_Acc multiplies by, and increments the
    /// second level, so "2|5" becomes "2|6".
    /// </summary>
    public static void SetPropEarningPer(int count){
        MusicPlayerData.Instance.earningPer = count;
        string[] temp = MusicPlayerData.Instance.roleShopLevel.Split('|');
        
        MusicPlayerData.Instance.roleShopLevel = temp[0] + "|" + (int.Parse(temp[1]) + 1);

    }


    /// <summary>
    /// Decreases the remaining turntable count that RefreshTurntable resets to 6.
    /// </summary>
    public static void MiniRotaryTable(int count){
        MusicPlayerData.Instance.turntable -= count;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Adds seconds to the boost pools that AddGold_Time_5_2_Acc draws down. AddOutput5Time does
    /// the same for the 5× pool.
    /// </summary>
    public static void AddOutput2Time(int count){
         MusicPlayerData.Instance.output2Time += count;
        MusicPlayerData.Instance.Save();
    }

    public static void AddOutput5Time(int count){
        MusicPlayerData.Instance.output5Time += count;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Resets the turntable count to 6, sets the merge and ad counters and their claim values to
    /// zero through one chained assignment, and stamps the reset time.
    /// </summary>
    public static void RefreshTurntable(){
        MusicPlayerData.Instance.turntableTime = DateTime.Now.ToString();
        MusicPlayerData.Instance.turntable = 6;
        MusicPlayerData.Instance.mergeCount = MusicPlayerData.Instance.AdCount = MusicPlayerData.Instance.mergeGet = MusicPlayerData.Instance.AdGet = 0;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Adds accelerate seconds with a total cap of 3599999. For example, 3599000 plus 5000 stores
    /// 3599999.
    /// </summary>
    public static void AddAccelerateSeconds(int count){
        if(MusicPlayerData.Instance.outputAccTime + count >= 3599999){
            MusicPlayerData.Instance.outputAccTime = 3599999;
        }else{
            MusicPlayerData.Instance.outputAccTime += count;
        }
        
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Keeps only the highest level seen. Equal or lower values are ignored and not saved.
    /// </summary>
    public static void SetCardGameRoleLevel(int index){
        if(MusicPlayerData.Instance.cardGameRoleLevel < index){
            MusicPlayerData.Instance.cardGameRoleLevel = index;
           MusicPlayerData.Instance.Save(); 
        }        
    }

    /// <summary>
    /// Increments the one-based counter at index in cardGameHadDateTimes without saving. The list
    /// is rebuilt the same way as in MiniGold_PurchaseRecord.
    /// </summary>
    public static void CardGameHadRecord(int index){
        string str = string.Empty;
        string[] temp = MusicPlayerData.Instance.cardGameHadDateTimes.Split('|');
        temp[index-1] = (int.Parse(temp[index-1]) +1).ToString();
        for(int i = 0; i < temp.Length; i++){
            str += temp[i] + "|";
        }
        MusicPlayerData.Instance.cardGameHadDateTimes = str.Substring(0,str.Length-1);
    }

    public static int GetCardGameHadRecord(int index){
        return int.Parse(MusicPlayerData.Instance.cardGameHadDateTimes.Split('|')[index-1]); 
    }

    /// <summary>
    /// Same one-based increment for cardGameHadRewardTimes, also without saving.
    /// </summary>
    public static void CardGameRewardRecord(int index){
        string str = string.Empty;
        string[] temp = MusicPlayerData.Instance.cardGameHadRewardTimes.Split('|');
        temp[index-1] = (int.Parse(temp[index-1]) +1).ToString();
        for(int i = 0; i < temp.Length; i++){
            str += temp[i] + "|";
        }
        MusicPlayerData.Instance.cardGameHadRewardTimes = str.Substring(0,str.Length-1);
    }

    public static int GetCardGameRewardRecord(int index){
        return int.Parse(MusicPlayerData.Instance.cardGameHadRewardTimes.Split('|')[index-1]); 
    }

    public static void TrickUp(){
        MusicPlayerData.Instance.tricks++;
        MusicPlayerData.Instance.Save();
    }
    
    public static void TrickReset(){
        MusicPlayerData.Instance.tricks = 0; 
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// Sets tricks directly to count, where TrickUp adds one at a time and TrickReset sets zero.
    /// </summary>
    public static void TrickMax(int count){
        MusicPlayerData.Instance.tricks = count;
        MusicPlayerData.Instance.Save();
    }

    /// <summary>
    /// These four counters change memory only. RefreshTurntable sets them back to zero and saves.
    /// </summary>
    public static void AddMergeCount(){
        MusicPlayerData.Instance.mergeCount++;
    }

    public static void SetMergeGet(int index){
        MusicPlayerData.Instance.mergeGet = index;
    }

        public static void AddAdCount(){
        MusicPlayerData.Instance.AdCount++;
    }

    public static void SetAdGet(int index){
        MusicPlayerData.Instance.AdGet = index;
    }
    
    /// <summary>
    /// One-based read of guildList, where 0 marks an entry that has not been recorded yet.
    /// </summary>
    public static int GetGuildListRecord(int index){
        return int.Parse((MusicPlayerData.Instance.guildList.Split('|'))[index-1]);
    }

    /// <summary>
    /// Writes 1 for an index and saves only on the first call. Later calls find 1 already there and
    /// do nothing.
    /// </summary>
    public static void GuildListRecord(int index){
        if(GetGuildListRecord(index) == 0){
            string str = string.Empty;
            string[] temp = MusicPlayerData.Instance.guildList.Split('|');
            temp[index-1] = "1";
            for(int i = 0; i < temp.Length; i++){
                str += temp[i] + "|";
            }
            MusicPlayerData.Instance.guildList = str.Substring(0,str.Length-1);
            MusicPlayerData.Instance.Save();
        }
    }

    /// <summary>
    /// Picks the largest unit the value reaches and formats the value with CalCulateNum. For
    /// example, 1500 gives "1.5k", 2000000 gives "2m", and 999 stays "999".
    /// </summary>
    public static string ChangeBigNumToKMB(ulong bigNum){
        string str = string.Empty;
        if(bigNum >= abNum){
            str = CalCulateNum(str,bigNum,abNum) + "ab";
        }else if(bigNum >= aaNum){
            str = CalCulateNum(str,bigNum,aaNum) + "aa";
        }else if(bigNum >= tNum){
            str = CalCulateNum(str,bigNum,tNum) + "t";
        }else if(bigNum >= bNum){
            str = CalCulateNum(str,bigNum,bNum) + "b";
        }else if(bigNum >= mNum){
            str = CalCulateNum(str,bigNum,mNum) + "m";
        }else if(bigNum >= kNum){
            str = CalCulateNum(str,bigNum,kNum) + "k";
        }else{
            // Values below 1000 fit in an int, so this cast keeps the exact value.
            str = ((int)bigNum).ToString();
        }
        return str;
    }

    /// <summary>
    /// The integer part is followed by up to two decimals, truncated, not rounded. Example:
    /// 1234567 with levelNum 1000000 gives "1.23"; an exact multiple gives no decimal point.
    /// </summary>
    private static string CalCulateNum(string str,decimal bigNum,decimal levelNum){
        // The incoming str is discarded and replaced by the count of whole units.
        str = ((int)(bigNum/levelNum)).ToString();
        decimal tempDecimal = bigNum%levelNum;
        if(tempDecimal == 0){
            return str;
        }
        // Substring(2) strips the leading "0." from the fraction. For example, 0.234567 becomes
        // "234567", and then ".234567".
        string innerStr = "."+(tempDecimal/levelNum).ToString().Substring(2);
        // Three characters keep the point and two digits. A shorter fraction such as ".5" is kept
        // whole.
        if(innerStr.Length >= 3){
            str += innerStr.Substring(0,3);
        }else{
           str += innerStr;
        }
        return str;
    }
}
