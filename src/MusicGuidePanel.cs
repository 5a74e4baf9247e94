/*
 * Shows one of two guide images, chosen by the string given to SetData, which must be set before
 * ShowIt reads it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Index "0" closes the panel at once; "1" shows Guide1 and "2" shows Guide2.
/// </summary>
public class MusicGuidePanel : UIBase
{
    private GameObject Guide1;
    private GameObject Guide2;
    /// <summary>
    /// Empty until SetData runs; an empty or unknown value matches no case, so ShowIt leaves both
    /// guides off while the panel stays shown.
    /// </summary>
    private string GuideIndex;

    private List<GameObject> GuideList = new List<GameObject>();

    public override void CreateIt()
    {
        base.CreateIt();

        GuideIndex = string.Empty;
        Guide1 = transform.Find("Guide1").gameObject;
        Guide2 = transform.Find("Guide2").gameObject;

        GuideList.Add(Guide1);
        GuideList.Add(Guide2);

    }
    public override void SetData(string index)
    {
        base.SetData(index);
        GuideIndex = index;
    }

    public override void UICallBack(string index)
    {
        base.UICallBack(index);
        // Any of the three known indexes closes the panel on callback; other values leave it open.
        switch (GuideIndex)
        {
            case "0":
                HideIt();
                break;
            case "1":
                HideIt();
                break;
            case "2":
                HideIt();
                break;
        }
    }

    public override void ShowIt()
    {
        base.ShowIt();
        // Both guides are switched off first, so only the selected one remains visible.
        foreach (GameObject go in GuideList)
        {
            go.SetActive(false);
        }
        switch (GuideIndex)
        {
            case "0":
                HideIt();
                break;
            case "1":
                Guide1.SetActive(true);
                break;
            case "2":
                Guide2.SetActive(true);
                break;
        }
    }

    public override void HideIt()
    {
        base.HideIt();
    }

}
