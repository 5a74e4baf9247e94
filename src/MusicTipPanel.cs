/*
 * Shows a dismissable notice: CreateIt binds the confirm button, a click on it hides the panel,
 * and showing or hiding adds nothing to the base panel's behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SimpleJson;
using System.Timers;

public class MusicTipPanel : UIBase
{
    UIButton _btnSure;
    public override void CreateIt()
    {
        base.CreateIt();

        _btnSure = transform.Find("BtnSure").gameObject.AddComponent<UIButton>();
        _btnSure.OnBindEventClick(OnButtonClick);
    }
    public override void ShowIt()
    {
        base.ShowIt();
    }

    public override void HideIt()
    {
        base.HideIt();        
    }

    void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnSure.gameObject))
        {
            HideIt();
        }
    }
}
