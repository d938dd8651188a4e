/*
 * Opens the tech tree panel for the tree id carried by ShowTechTreeWindow. The panel is pushed
 * synchronously, the mediator subscribes to PreClose, and then it asks TechProxy for that tree's
 * tech list. RefreshView passes through to the window only while it is open. On close, both View
 * and TreeId are cleared.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TechTreeMediator : BaseMediator<TechTreeMediator,TechTreeWindow>
{
    public TechTreeMediator()
        : base(null)
    {
       
    }
    /// <summary>
    /// Set while the tree window is open and reset to 0 when it closes.
    /// </summary>
    public int TreeId
    {
        get;
        private set;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> proxys = new List<string>();
        proxys.Add(TechNotifyPublic.ShowTechTreeWindow);
      
        return proxys;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case TechNotifyPublic.ShowTechTreeWindow:
                notification.Receive<int>(OpenWindow);
                break;
            default:
                break;
        }
    }


    public void RefreshView()
    {
        if(View != null)
        {
            View.RefreshView();
        }
    }

    private void OpenWindow(int treeId)
    {
        TreeId = treeId;

        // PushUI returns the window directly, unlike the asynchronous pushes in the other tech
        // mediators, so AddEvent can subscribe at once.
        View = Singleton<UIMgr>.Instance.PushUI<TechTreeWindow>("Prefabs/UI/Panel/Tech/TechTree Panel", UIMgr.Layer.UI);
        AddEvent();
        // The window and its listener are in place before the list request goes out.
        SendTechInfoReq();
    }

    private void SendTechInfoReq()
    {
        BaseProxy<TechProxy>.Instance.SendTechListReq(TreeId);
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
        // Cleared so a stale tree id does not outlive the window.
        TreeId = 0;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }
}
