/*
 * Failure dialog whose Close button hides it, hides the run panel and returns to the main panel.
 */
using UnityEngine;

public class MusicFailurePanel : UIBase
{
    private UIButton _btnClose;
    public override void CreateIt()
    {
        base.CreateIt();

        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);
    }

    public override void ShowIt()
    {
        base.ShowIt();

    }

    public void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnClose.gameObject))
        {
            // Close ends the run: this panel and the run panel are hidden before the main panel is
            // shown.
            HideIt();
            UIManagerCtl.Instance.GetPanel(PanelType.MusicRunPanel.ToString()).HideIt();
            UIManagerCtl.Instance.GetPanel(PanelType.MusicMainPanel.ToString()).ShowIt();
        }
    }
}
