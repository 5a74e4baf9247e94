/*
 * Drives a panel that spends diamonds, or calls the Android layer, for extra accelerate seconds,
 * and shows the stored accelerate time as text, a fill bar and a rotating pointer. CreateIt must
 * run before ShowIt, because it finds the child objects and binds all three buttons to the one
 * click handler. ShowIt refreshes the display and registers the panel with the callback manager,
 * and HideIt unregisters it, so PlayerDataCallBack redraws the panel only while it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MusicAcceleratePanel : UIBase, IUICallBack
{
	private UIButton _btnGet;
    private UIButton _btnFree;
	private UIButton _btnClose;
	
	private Text _txtTime;
	private Image _imgProgress;

	private float _progress;
    /// <summary>
    /// The pointer is interpolated between these two Euler angles by the same fraction that fills
    /// the bar.
    /// </summary>
    private readonly Vector3 _minAngle = UICtlGlobal.AcceleratePointMinAngle;
    private readonly Vector3 _maxAngle = UICtlGlobal.AcceleratePointMaxAngle;
	
	private Transform _imgPointer;
	private List<TipGadget> _tipGadgetList = new List<TipGadget>();
	private Transform _tipGadgetNode;

    private int MaxProgress = UICtlGlobal.AccelerateMaxProcess;
	public MusicAcceleratePanel()
	{
	}
	
	public override void CreateIt()
	{
		base.CreateIt();
		
		_btnGet = transform.Find("BtnGet").gameObject.AddComponent<UIButton>();
        _btnGet.OnBindEventClick(OnButtonClick);

        _btnFree = transform.Find("BtnFree").gameObject.AddComponent<UIButton>();
        _btnFree.OnBindEventClick(OnButtonClick);
        
		_btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
		_btnClose.OnBindEventClick(OnButtonClick);
		
		_txtTime = transform.Find("TxtTime").GetComponent<Text>();
		_imgProgress = transform.Find("Progress/Image").GetComponent<Image>();

	    _imgPointer = transform.Find("ImageNode/Node");

		_tipGadgetNode = transform.Find("Tip");
	}

	public override void ShowIt()
	{
		base.ShowIt();

        // The free button is shown only when the Android caller returns 1; any other value hides
        // it.
        if (SystemAndroidCaller.Instance.ADButton() == 1)
        {
            _btnFree.gameObject.SetActive(true);
        }
        else
        {
            _btnFree.gameObject.SetActive(false);

        }
        Update_Info();
		UICallBackManager.Instance.RegisterNotify(this);
	}
	
	public override void HideIt()
	{
		base.HideIt();
		
		UICallBackManager.Instance.UnRegisterNotify(this);
	}

	private void OnButtonClick(GameObject go)
	{
        if (go.Equals(_btnGet.gameObject))
		{
			UIManagerCtl.Instance.PlayAudio("button1",false);

			// The result of MiniDiamond decides the outcome: seconds are added and the gold effect
			// plays only when it returns true, otherwise a not-enough-diamonds tip is shown under
			// the Tip node.
			if (MusicPlayerDataAssist.MiniDiamond(UICtlGlobal.AccelerateDiamond))
			{
				EnvSectionAssist.MainPanelGoldEffect();
                MusicPlayerDataAssist.AddAccelerateSeconds(UICtlGlobal.AccelerateSecondes);
			}
			else
			{
				// 提示钻石不足
				TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.DiamondUnEnought, ref _tipGadgetList, _tipGadgetNode);
			}
		}
        else if(go.Equals(_btnFree.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1",false);
            SystemAndroidCaller.Instance.MessageNotification("7");
        }
		else if (go.Equals(_btnClose.gameObject))
		{
			UIManagerCtl.Instance.PlayAudio("button1",false);
			HideIt();
		}
	}
	
	/// <summary>
	/// Splits a count of seconds into whole hours, the minutes left over and the seconds left
	/// over. The leading part is shown only when nonzero, e.g. 3725 gives "1:02:05" and 125 gives
	/// "02:05".
	/// </summary>
	private string GetFormatTime(int count)
	{
		int seconds,minutes;

        int hours = count / 3600;
        minutes = (count % 3600) / 60;
        // This equals count % 60, since 3600 is a multiple of 60.
        seconds = (count % 3600) % 60;

		if (hours > 0)
		{
			return string.Format(hours+":{0:d2}", minutes) + ":" + string.Format("{0:d2}", seconds);
		}
		else
		{
			return string.Format("{0:d2}", minutes) + ":" + string.Format("{0:d2}", seconds);
		}
	}

	private void Update_Info()
	{
		_txtTime.text = GetFormatTime(MusicPlayerData.Instance.outputAccTime);
        // The 1f factor forces float division, e.g. 150 stored seconds over a maximum of 600 gives
        // 0.25. The fraction is not clamped here, but Vector3.Lerp clamps its fraction, so the
        // pointer stops at the maximum angle once the time exceeds the maximum.
        _progress = 1f * MusicPlayerData.Instance.outputAccTime / MaxProgress;
        _imgProgress.fillAmount = _progress;
        _imgPointer.localEulerAngles = Vector3.Lerp(_minAngle, _maxAngle, _progress);
    }

    /// <summary>
    /// Gives the same reward as a successful diamond purchase, without spending diamonds.
    /// </summary>
    public void BuySuccess()
    {
        EnvSectionAssist.MainPanelGoldEffect();
        MusicPlayerDataAssist.AddAccelerateSeconds(UICtlGlobal.AccelerateSecondes);
    }

    public void PlayerDataCallBack()
	{
		Update_Info();
	}
}
