/*
 * Keeps a list of IUICallBack listeners behind a lazily created singleton; Order calls
 * PlayerDataCallBack on each one in registration order.
 */
using System.Collections.Generic;

public class UICallBackManager
{
    public UICallBackManager()
    {
    }
    
    private static UICallBackManager _instance = null;
    public static UICallBackManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UICallBackManager();
            }
            return _instance;
        }
    }

    //内部消息接收
    private List<IUICallBack> mNotifyList = new List<IUICallBack>();
    public void Order()
    {
        NotifyOnCallBackSure();
    }
    //消息注册
    public void RegisterNotify(IUICallBack notify)
    {
        // Duplicates are ignored, so each listener is called once per Order.
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }


    //注销消息
    public void UnRegisterNotify(IUICallBack notify)
    {
        if (mNotifyList.Contains(notify))
        {
            mNotifyList.Remove(notify);
        }
    }


    //消息通知
    private void NotifyOnCallBackSure()
    {
        // Count is read on every pass, so a listener added during notification is called in the
        // same pass. Removing one shifts the rest and skips the next.
        for (int i = 0; i < mNotifyList.Count; i++)
        {
            mNotifyList[i].PlayerDataCallBack();
        }
    }
}
