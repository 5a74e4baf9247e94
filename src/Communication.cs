/*
 * Receives string messages and turns them into game actions. OnMessageCall decodes a number into a
 * type (its value divided by 10) and a result digit (its last digit). For every type except 8, a
 * result of 1 counts one ad through MusicPlayerDataAssist. A non-zero result then makes the panel
 * fetched for that type finish its purchase. GamePause and GameContinue turn the audio listener
 * off and on through UIManagerCtl.
 */
using UnityEngine;
using UnityEngine.UI;

public class Communication : MonoBehaviour
{

    public void OnMessageCall(string str)
    {
        // int.Parse throws on text that is not a whole number. For example, "131" gives type 13
        // and result 1 (MusicRunPanel), and "20" gives type 2 and result 0, so nothing happens.
        int falg = int.Parse(str);
        int type = falg / 10;
        int rebackFlag = falg % 10;
        // Integer division also gives negative codes: "-11" yields type -1 and result -1, so no ad
        // is counted and no case matches.
        if (type != 8 && rebackFlag == 1)
        {
            MusicPlayerDataAssist.AddAdCount();
        }
        // Any non-zero result reaches the else branches, so "17" (type 1, result 7) calls
        // BuySuccess without counting an ad.
        switch(type)
        {
            case 1:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    // The panel is cast to its concrete type, and a panel of another type throws
                    // InvalidCastException. If GetPanel returns null, the cast passes and the
                    // BuySuccess call throws NullReferenceException.
                    MusicShopPanel2 mpb = (MusicShopPanel2)UIManagerCtl.Instance.GetPanel("MusicShopPanel2");
                    mpb.BuySuccess();
                }
                break;
            case 2:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicRebornPanel mpb = (MusicRebornPanel)UIManagerCtl.Instance.GetPanel("MusicRebornPanel");
                    mpb.BuySuccess();
                }
                break;
            case 3:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    // Types 3 and 4 share this panel but call different success methods.
                    MusicEquipmentPanel mpb = (MusicEquipmentPanel)UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel");
                    mpb.BuySuccessCard();
                }
                break;
            case 4:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicEquipmentPanel mpb = (MusicEquipmentPanel)UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel");
                    mpb.BuySuccessBullet();
                }
                break;
            case 5:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicOfflinePanel mpb = (MusicOfflinePanel)UIManagerCtl.Instance.GetPanel("MusicOfflinePanel");
                    mpb.BuySuccess();
                }
                break;
            case 6:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicTurntablePanel mpb = (MusicTurntablePanel)UIManagerCtl.Instance.GetPanel("MusicTurntablePanel");
                    mpb.BuySuccess();
                }
                break;
            case 7:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicAcceleratePanel mpb = (MusicAcceleratePanel)UIManagerCtl.Instance.GetPanel("MusicAcceleratePanel");
                    mpb.BuySuccess();
                }
                break;
            // Type 8 is neither counted nor acted on, whatever its result.
            case 8:
                if (rebackFlag == 0)
                {

                }
                else
                {

                }
                break;
            case 9:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicMainGoldPanel mpb = (MusicMainGoldPanel)UIManagerCtl.Instance.GetPanel("MusicMainGoldPanel");
                    mpb.BuySuccess();
                }
                break;
            // Two-digit types need three-digit codes, such as "101" for type 10 with result 1.
            case 10:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicUnLockCardPanel mpb = (MusicUnLockCardPanel)UIManagerCtl.Instance.GetPanel("MusicUnLockCardPanel");
                    mpb.BuySuccess();
                }
                break;
            case 11:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicExpRewardsPanel mpb = (MusicExpRewardsPanel)UIManagerCtl.Instance.GetPanel("MusicExpRewardsPanel");
                    mpb.BuySuccess();
                }
                break;
            case 12:
                if (rebackFlag == 0)
                {

                }
                else
                {
                    MusicFinishPanel mpb = (MusicFinishPanel)UIManagerCtl.Instance.GetPanel("MusicFinishPanel");
                    mpb.BuySuccess();
                }
                break;
            case 13:
                if (rebackFlag == 0)
                {
                }
                else{
                    MusicRunPanel mrp = (MusicRunPanel)UIManagerCtl.Instance.GetPanel("MusicRunPanel");
                    mrp.BuySuccess();
                }
                break;

        }
    }
    public void GamePause(string str)
    {
        // The string argument is ignored here and in GameContinue.
        UIManagerCtl.Instance.AudioListenerState(false);
    }
    public void GameContinue(string str)
    {
        UIManagerCtl.Instance.AudioListenerState(true);
    }

    public void DownProp(string str)
    {
    }
 
}
