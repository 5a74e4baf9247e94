/*
 * A tip that hides itself. ShowIt sets the text and restarts the position tween and the two colour
 * tweens. Update deactivates the object once the position tween's duration has passed.
 * TipGadgetManager reuses any inactive tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UGUI;

public class TipGadget : MonoBehaviour
{
    //动画组件
    private UITweenPosition _tweenPosition;
    private UITweenColor _tweenColorImg;
    private UITweenColor _tweenColorTxt;

    //动画时间
    private float _curTweenTime;
    /// <summary>
    /// Copied from the position tween's duration in CreateIt, which must run before ShowIt.
    /// </summary>
    private float MaxTweenTime;

    private Image _image;
    private Text _txt;
    public void CreateIt()
    {        
        _tweenPosition = transform.GetComponent<UITweenPosition>();
        MaxTweenTime = _tweenPosition.duration;
        _image = transform.Find("Img").GetComponent<Image>();
        _tweenColorImg = _image.GetComponent<UITweenColor>();

        _txt = transform.Find("Txt").GetComponent<Text>();
        _tweenColorTxt = _txt.GetComponent<UITweenColor>();
    }

    public void ShowIt(string tip)
    {
        // Resetting the timer lets a reused tip run its full duration again.
        _curTweenTime = 0f;
        gameObject.SetActive(true);
        _tweenPosition.ResetToBeginning();
        _tweenColorImg.ResetToBeginning();
        _tweenColorTxt.ResetToBeginning();
        _tweenPosition.Play();
        _tweenColorImg.Play();
        _tweenColorTxt.Play();
        _txt.text = tip;
    }

    private void Update()
    {
        _curTweenTime += Time.deltaTime;
        if(_curTweenTime >= MaxTweenTime)
        {
            _curTweenTime = 0f;
            gameObject.SetActive(false);
        }
    }
}
