/*
 * Forwards pointer down, up and click events from the EventSystem to one bound delegate per event,
 * passing this button's GameObject as the argument.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IPointerExitHandler
{
    private int btnAudioType;
    public delegate void VoidDelegate(GameObject go);
    /// <summary>
    /// Each event holds a single handler. The OnBind methods assign rather than add, so binding
    /// replaces the earlier handler and binding null silences that event.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    void OnEnable()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (null != this.onDown)
        {
            this.onDown(this.gameObject);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (null != this.onUp)
        {
            this.onUp(this.gameObject);
        }
    }

    /// <summary>
    /// The EventSystem sends a click only when the press and release land on the same object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (null != this.onClick)
        {
            this.onClick(this.gameObject);
        }
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {

    }

    public virtual void OnBindEventClick(VoidDelegate vd)
    {
        this.onClick = vd;
    }

    public virtual void OnBindEventDown(VoidDelegate vd)
    {
        this.onDown = vd;
    }

    public virtual void OnBindEventUp(VoidDelegate vd)
    {
        this.onUp = vd;
    }
}
