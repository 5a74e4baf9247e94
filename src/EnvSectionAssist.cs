using UnityEngine;

/// <summary>
/// What the panels ask of the world: the player and camera, the car and bullet in use, shooting,
/// effects, the sense boxes, and the hand-overs between the run and the other panels.
/// </summary>
public static class EnvSectionAssist
{
    /// <summary>
    /// Builds the player for the saved car, with the camera and the shadow following it. A trial
    /// car ends here, when the main panel shows again.
    /// </summary>
    public static void RefreshPlayerInit()
    {
        MusicPlayerRunControllerShareData.SetSelectId(-1);
        CreatePlayer(MusicPlayerData.Instance.selectRole);
        MusicPlayerRun.ShowIt();

        EnvFastShadow.CreateIt();
        EnvFastShadow.ShowIt(MusicCamera.GetCamera());
    }

    /// <summary>
    /// Bullets are made at each shot, so only a trial bullet ends here.
    /// </summary>
    public static void RefreshPlayerAssistInit()
    {
        MusicPlayerRunControllerShareData.SetSelectAssistId(-1);
    }

    public static void RefreshPlayer(int index)
    {
        MusicPlayerDataAssist.SelectRole(index);
        MusicPlayerRunControllerShareData.SetSelectId(-1);
        CreatePlayer(index);
    }

    public static void RefreshPlayerAssist(int index)
    {
        MusicPlayerDataAssist.SelectAssist(index);
        MusicPlayerRunControllerShareData.SetSelectAssistId(-1);
    }

    public static void RefreshAssist(int oldIndex, int index)
    {
        RefreshPlayerAssist(index);
    }

    /// <summary>
    /// A car tried for an ad: used until the main panel shows again, not saved.
    /// </summary>
    public static void RefreshPlayerTemp(int index)
    {
        MusicPlayerRunControllerShareData.SetSelectId(index);
        CreatePlayer(index);
    }

    public static void RefreshPlayerAssistTemp(int index)
    {
        MusicPlayerRunControllerShareData.SetSelectAssistId(index);
    }

    /// <summary>
    /// Fires bullet id (the bullet index, 5 the trick) from pos. Its speed grows with the power of
    /// the car in use (Power / MaxPower of its equipment row).
    /// </summary>
    public static void ShootBullet(Vector3 pos, Quaternion rotation, int id)
    {
        int role = MusicPlayerRunControllerShareData.GetSelectId() == -1 ? MusicPlayerData.Instance.selectRole : MusicPlayerRunControllerShareData.GetSelectId();
        UIEquipmentCardItemData card = EnvUIAssistResource.UiEquipmentCardItem[(role + 1).ToString()];
        UICtlShareData.GetInstance().curPower = (int)float.Parse(card.Power);
        UICtlShareData.GetInstance().MaxPower = (int)float.Parse(card.MaxPower);

        EnvSection.CreateProp(id.ToString(), "0", pos, rotation.eulerAngles, Vector3.one);
        MusicPlayerRun.ShootBulletIt();
    }

    public static void PlayEffect(string id, Vector3 pos)
    {
        EnvSpawnDic.GetEffectInstance().SpawnEffect(id, pos);
    }

    public static int GetSenseBoxs()
    {
        return EnvSection.GetSenseBoxs();
    }

    public static void GameBankrupt()
    {
        UIManagerCtl.Instance.GetPanel("MusicRebornPanel").ShowIt();
    }

    public static void GameRebornToRunPanel()
    {
        MusicRunPanel runPanel = (MusicRunPanel)UIManagerCtl.Instance.GetPanel("MusicRunPanel");
        runPanel.RebornIt();
    }

    public static void GameRebornToMainPanel()
    {
        RunToMainPanel();
    }

    /// <summary>
    /// Shows the finish panel for the level just won, then advances the level.
    /// </summary>
    public static void GameFinishLevel()
    {
        UIManagerCtl.Instance.GetPanel("MusicFinishPanel").ShowIt();
        MusicPlayerDataAssist.SetLevel();
    }

    public static void GameFinishToMainPanel()
    {
        RunToMainPanel();
    }

    public static void GameFailure()
    {
        UIManagerCtl.Instance.GetPanel("MusicFailurePanel").ShowIt();
    }

    /// <summary>
    /// False when the board has no free slot.
    /// </summary>
    public static bool OutSideAddCard(int index)
    {
        return GetMainPanel().OutsideAddCars(index);
    }

    public static void CardGameUpLevel()
    {
        GetMainPanel().CardGameUpLevel();
    }

    public static void MainPanelGoldEffect()
    {
        GetMainPanel().PlayGoldEffect();
    }

    /// <summary>
    /// The end of the player's forward step; nothing in this world takes the ball.
    /// </summary>
    public static void ActionToBall(Vector3 pos)
    {
    }

    private static MusicMainPanel GetMainPanel()
    {
        return (MusicMainPanel)UIManagerCtl.Instance.GetPanel("MusicMainPanel");
    }

    /// <summary>
    /// As the pause panel leaves a run: the run panel hides (and with it the world), the main
    /// panel shows and builds the world again.
    /// </summary>
    private static void RunToMainPanel()
    {
        UIManagerCtl.Instance.GetPanel("MusicRunPanel").HideIt();
        UIManagerCtl.Instance.GetPanel("MusicMainPanel").ShowIt();
    }

    /// <summary>
    /// Builds car index (only when it changed), with the camera that follows it and that the aim
    /// ray is cast from.
    /// </summary>
    private static void CreatePlayer(int index)
    {
        MusicPlayerRun.CreateIt(index);
        MusicPlayerRunController player = MusicPlayerRun.GetPlayer();
        MusicCamera.CreateIt();
        MusicCamera.ShowIt(player);

        EnvSection.SetPlayer(player);
    }
}
