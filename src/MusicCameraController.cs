/*
 * Moves the camera toward a target camera transform supplied through ICamera with a short blend.
 * ShowIt sets the target and the start point, PlayIt and StopIt gate Update, and SetChangeTime
 * arms one blend. Outside a blend the camera stays put.
 */
using UnityEngine;

public class MusicCameraController : MonoBehaviour, IFastShadow
{
    public Transform InsideCameraTf;
    private ICamera _iplayerTf;
    private bool _isPlay;
    private Vector3 curPosition;
    private float curChangeTime;
    private bool useChangeTime = false;
    private float maxChangeTime = 0.5f;


    // 显示
    public void ShowIt(ICamera iCamera)
    {
        _iplayerTf = iCamera;
        _isPlay = false;
        curPosition = transform.position;
        curChangeTime = 0f;
        useChangeTime = false;
    }

    // 隐藏
    public void HideIt()
    {
        _iplayerTf = null;
    }

    public void PlayIt()
    {
        _isPlay = true;
    }

    public void StopIt()
    {
        _isPlay = false;
    }

    public void SetChangeTime()
    {
        useChangeTime = true;
    }

    void Update()
    {
        if (_iplayerTf == null)
        {
            return;
        }
        if (!_isPlay)
        {
            return;
        }

        if (useChangeTime)
        {
            curChangeTime += Time.deltaTime;
            // The position blends linearly over 0.5 seconds; at 0.25 seconds it is halfway from
            // the start point to the target, which is re-read every frame.
            if (curChangeTime <= maxChangeTime)
            {
                transform.position = Vector3.Lerp(curPosition, _iplayerTf.GetCameraTransform().position,
                    curChangeTime/maxChangeTime);
            }
            else
            {
                useChangeTime = false;
                curChangeTime = 0f;
                transform.position = _iplayerTf.GetCameraTransform().position;
                // The arrival point becomes the start of the next blend.
                curPosition = transform.position;
            }
        }
    }

    public Vector3 FastShadowPosition()
    {
        return transform.position;
    }
}
