/*
 * An on-screen joystick driven by drag events. Dragging moves the knob to the pointer's world
 * position and clamps its local offset to a radius of maxRange. The offset divided by maxRange, a
 * vector no longer than 1, is then sent to the registered listener. Ending the drag puts the knob
 * back at its starting position and sends zero. CreateIt must run first, because it finds the
 * child transforms, records the knob's start position and publishes the instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchJoyStick : MonoBehaviour, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Set by CreateIt, so the most recent CreateIt call decides which object Instance returns.
    /// </summary>
    private static TouchJoyStick _instance;
    public static TouchJoyStick Instance
    {
        get
        {
            return _instance;
        }
    }

    #region 常量
        
    private static float maxRange = 130;
    #endregion


    #region 变量

    private Vector2 _pointerPosition;
    private Vector3 _joyStickPosition;

    private Vector2 _initPosV3;
    private float _initPosV3Z;
    private Transform JoyTf;
    private Transform TouchJoyTf;
    private Vector2 _knobLocalPosition;
    private List<IJoyStick> mNotifyList = new List<IJoyStick>();

    #endregion
    #region 公开方法

    public void CreateIt()
    {
        RectTransform rt = transform.Find("Node").GetComponent<RectTransform>();
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 0);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.zero;
        rt.localPosition = new Vector3(-300, -650, 0);
        TouchJoyTf = transform.Find("Node/TouchJoy");
        JoyTf = TouchJoyTf.Find("JoyStick");
        _initPosV3 = JoyTf.GetComponent<RectTransform>().position;
        _initPosV3Z = JoyTf.position.z;

        _instance = this;
    }

    public void ShowIt()
    {
        TouchJoyTf.gameObject.SetActive(true);
    }
    public void HideIt()
    {
        TouchJoyTf.gameObject.SetActive(false);
    }
    /// <summary>
    /// Accepts only one listener. A different listener is ignored while one is registered, and
    /// registering the same listener twice changes nothing.
    /// </summary>
    public void RegisterNotify(IJoyStick notify)
    {
        if (!mNotifyList.Contains(notify))
        {
            if (mNotifyList.Count != 0 )
            {
                return;
            }
            mNotifyList.Add(notify);
        }
    }

    public void UnRegisterNotify(IJoyStick notify)
    {
        if (mNotifyList.Contains(notify))
        {
            mNotifyList.Remove(notify);
        }
    }

    #endregion

    #region 公开委托

    public void OnDrag(PointerEventData eventData)
    {
        // Converts with the camera that received the press, so the canvas must render through a
        // camera for this call to work.
        _pointerPosition = eventData.pressEventCamera.ScreenToWorldPoint(eventData.position);
        _joyStickPosition = _pointerPosition;
        _joyStickPosition.z = _initPosV3Z;
        JoyTf.position = _joyStickPosition;

        // Clamping happens in the parent's local space. For example, an offset of (260, 0) becomes
        // (130, 0) and is reported as (1, 0).
        _knobLocalPosition.x = JoyTf.localPosition.x;
        _knobLocalPosition.y = JoyTf.localPosition.y;
       JoyTf.localPosition = Vector2.ClampMagnitude(_knobLocalPosition, maxRange);
       NotifyJoyPosition(JoyTf.localPosition/ maxRange);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _joyStickPosition = _initPosV3;
        _joyStickPosition.z = _initPosV3Z;
        JoyTf.position = _joyStickPosition;
        NotifyJoyPosition(Vector3.zero);
    }
    #endregion

    #region 内部方法

    private void NotifyJoyPosition(Vector3 vector3)
    {
        for (int i = 0; i < mNotifyList.Count; i++)
        {
            mNotifyList[i].SetJoyPosition(vector3);
        }
    }
    #endregion
}
