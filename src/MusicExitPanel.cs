/*
 * Exit dialog: its Exit button quits the application through Application.Quit, and its Cancel
 * button only hides the panel.
 */
using UnityEngine;

public class MusicExitPanel : UIBase
{
    private UIButton _btnExit;
    private UIButton _btnCancel;
    public override void CreateIt()
    {
        base.CreateIt();

        _btnExit = transform.Find("BtnExit").gameObject.AddComponent<UIButton>();
        _btnExit.OnBindEventClick(OnButtonClick);
        _btnCancel = transform.Find("BtnCancel").gameObject.AddComponent<UIButton>();
        _btnCancel.OnBindEventClick(OnButtonClick);
    }

    private void OnButtonClick(GameObject go)
    {
        // Both buttons share one handler and are told apart by comparing the clicked GameObject.
        if (go.Equals(_btnExit.gameObject))
        {
            Application.Quit();
        }
        else if (go.Equals(_btnCancel.gameObject))
        {
            HideIt();
        }
    }
}
