/*
 * Loading screen whose bar climbs one percent per frame toward a target set through AddFileAmout.
 * ShowIt resets the bar and starts ILoadLevel, which adds the full 100 after a zero-second wait.
 * When the bar reaches 100, the panel hides and shows the main panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MusicLoadingPanel : UIBase
{
    private Image _imageProgress;
    private float _fillAmount;
    /// <summary>
    /// Shown percentage as an integer, compared against the float target, so a target of 50.5 stops
    /// at 51.
    /// </summary>
    private int _curFillAmount;
    private Text _txtProgress;
    private int _curTxtPrpgress;
    private string _loadFormat = "加载中...{0}%";
    public override void CreateIt()
    {
        base.CreateIt();
        _imageProgress = transform.Find("Progress/Image").GetComponent<Image>();
        _txtProgress = transform.Find("Progress/Txt").GetComponent<Text>();
    }

    public override void ShowIt()
    {
        base.ShowIt();
        _fillAmount = 0;
        _curFillAmount = 0;
        _imageProgress.fillAmount = 0;
        _curTxtPrpgress = 0;
        StartCoroutine(ILoadLevel());
    }

    IEnumerator ILoadLevel()
    {
        yield return new WaitForSeconds(0f);
        AddFileAmout(100f);
    }
    /// <summary>
    /// 添加进度
    /// </summary>
    /// <param name="value"></param>
    public void AddFileAmout(float value)
    {
        // Calls accumulate; Update hides the panel as soon as the shown value reaches 100.
        _fillAmount += value;
    }


    void Update()
    {
        if (_curFillAmount < _fillAmount)
        {
            _curFillAmount++;
        }
        // The text is reformatted only when the percentage changes.
        if (_curTxtPrpgress != _curFillAmount)
        {
            _curTxtPrpgress = _curFillAmount;
            _txtProgress.text = string.Format(_loadFormat, _curTxtPrpgress);
        }
        _imageProgress.fillAmount = _curFillAmount / (float)100;

        if (_curFillAmount >= 100)
        {
            HideIt();
            UIManagerCtl.Instance.GetPanel(PanelType.MusicMainPanel.ToString()).ShowIt();
        }
    }
}
