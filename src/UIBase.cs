/*
 * Base panel behaviour: CreateIt caches an optional Animator, and ShowIt and HideIt fire its Show
 * and Hide triggers only when the panel's active state actually changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBase : MonoBehaviour, UIBaseCallBack
{
    private Animator ani;
    /// <summary>
    /// Must run before ShowIt or HideIt for any trigger to fire; UIPanelResource calls it once,
    /// right after instantiating the prefab.
    /// </summary>
    public virtual void CreateIt()
    {
        ani = transform.GetComponent<Animator>();
    }

    public virtual void ShowIt()
    {
        if (!gameObject.activeSelf)
        {
            // Activated first: an inactive Animator drops the trigger.
            gameObject.SetActive(true);
            if (ani != null)
            {
                ani.SetTrigger("Show");
            }
        }

        // Runs even for a panel that is already shown, moving it last among its siblings so Unity
        // UI draws it above them.
        transform.SetAsLastSibling();
    }

    public virtual void HideIt()
    {
        if (gameObject.activeSelf)
        {
            if (ani != null)
            {
                ani.SetTrigger("Hide");
            }
            gameObject.SetActive(false);
        }
    }

    public virtual void SetData(string index)
    { }

    public virtual void UICallBack(string index)
    {

    }
}
