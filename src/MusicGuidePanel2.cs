/*
 * Step-by-step tutorial overlay with four steps, each a child node with its own button. SetData
 * shows only the node for the given step, 1 to 4, and fills its content. Pressing that step's
 * button hides the panel and records the step number through GuildListRecord. Step 1's button also
 * starts a run by hiding the main panel and showing the run panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MusicGuidePanel2 : UIBase
{
    private Transform Guild1;
    private UIButton Guild1_BtnStart;
    private Text _curLevel;

    private Transform Guild2;
    private Text _txtBulletCount;
    private UIButton Guild2_BtnNext;
    
    private Transform Guild3;
    private UIButton Guild3_BtnNext;

    private Transform Guild4;
    private UIButton Guild4_BtnNext;
    private Animator Guild4_Ani;

    /// <summary>
    /// Holds the steps in order, so step n sits at index n-1.
    /// </summary>
    private List<Transform> GuildList = new List<Transform>();

    public override void CreateIt()
    {
        base.CreateIt();
        Guild1 = base.transform.Find("Guild1");
        Guild1_BtnStart = Guild1.Find("BtnStart").gameObject.AddComponent<UIButton>();
        Guild1_BtnStart.OnBindEventClick(OnButtonClick);
        _curLevel = Guild1_BtnStart.transform.Find("Level").GetComponent<Text>();

        Guild2 = base.transform.Find("Guild2");
        _txtBulletCount = Guild2.Find("BulletNode/TxtBulletCount").GetComponent<Text>();
        Guild2_BtnNext = Guild2.Find("BtnNext").gameObject.AddComponent<UIButton>();
        Guild2_BtnNext.OnBindEventClick(OnButtonClick);

        Guild3 = base.transform.Find("Guild3");
        Guild3_BtnNext = Guild3.Find("BtnNext").gameObject.AddComponent<UIButton>();
        Guild3_BtnNext.OnBindEventClick(OnButtonClick);


        Guild4 = base.transform.Find("Guild4");
        Guild4_BtnNext = Guild4.Find("BtnNext").gameObject.AddComponent<UIButton>();
        Guild4_BtnNext.OnBindEventClick(OnButtonClick);
        Guild4_Ani = Guild4.GetComponent<Animator>();

        GuildList.Add(Guild1);
        GuildList.Add(Guild2);
        GuildList.Add(Guild3);
        GuildList.Add(Guild4);
    }

    public override void SetData(string index)
    {
        base.SetData(index);
        // Only active nodes are switched off, leaving at most the chosen step visible.
        foreach (Transform item in GuildList)
        {
            if (item.gameObject.activeSelf)
                item.gameObject.SetActive(false);
        }
        // index must parse to 1 through 4; anything else throws from int.Parse or from the list
        // index.
        GuildList[int.Parse(index) - 1].gameObject.SetActive(true);
        switch (index)
        {
            case "1":
                // The start button's label joins a fixed prefix with the current level number.
                _curLevel.text = ("关卡" + MusicPlayerDataAssist.GetCurLevel());
                break;
            case "2":
                // BulletList holds '|'-separated entries, one per section; for "3|5|8" with
                // curSection 1, the label shows 5.
                string curList = EnvUIAssistResource.UILevelSection[MusicPlayerDataAssist.GetSectionLevel().ToString()].BulletList;
                _txtBulletCount.text = curList.Split('|')[UICtlShareData.GetInstance().curSection];
                break;
            case "3":
                
                break;
            case "4":
                // Step 4 sets the Idle trigger on its animator each time it is shown.
                Guild4_Ani.SetTrigger("Idle");
                break;
        }
    }

    private void OnButtonClick(GameObject go)
    {
        // Each branch logs which button was pressed before acting.
        if (go.Equals(Guild1_BtnStart.gameObject))
        {
            Debug.LogWarning("Guild1_BtnStart");
            Guild1Action();
        }
        else if (go.Equals(Guild2_BtnNext.gameObject))
        {
            Debug.LogWarning("Guild2_BtnNext");
            Guild2Action();
        }
        else if (go.Equals(Guild3_BtnNext.gameObject))
        {
            Debug.LogWarning("Guild3_BtnNext");
            Guild3Action();
        }
        else if (go.Equals(Guild4_BtnNext.gameObject))
        {
            Debug.LogWarning("Guild4_BtnNext");
            Guild4Action();
        }
    }

    private void Guild1Action()
    {
        // The step is recorded after the panel hides; step 1 then hands over from the main panel
        // to the run panel.
        this.HideIt();
        MusicPlayerDataAssist.GuildListRecord(1);
        UIManagerCtl.Instance.PlayAudio("button1", false);
        UIManagerCtl.Instance.GetPanel(PanelType.MusicMainPanel.ToString()).HideIt();
        UIManagerCtl.Instance.GetPanel(PanelType.MusicRunPanel.ToString()).ShowIt();
    }

    private void Guild2Action()
    {
        this.HideIt();
        // Steps 2 to 4 only close the overlay and record the step.
        MusicPlayerDataAssist.GuildListRecord(2);
    }

    private void Guild3Action()
    {
        this.HideIt();
        MusicPlayerDataAssist.GuildListRecord(3);
    }

    private void Guild4Action()
    {
        this.HideIt();
        MusicPlayerDataAssist.GuildListRecord(4);
    }
}
