/*
 * Opens the union tech tree window asynchronously. Once the prefab is loaded, it keeps the window
 * as View, hooks PreClose and asks the server for tech level info. RefreshView is public and
 * redraws the window only while it is open. PreClose removes the listener and drops View.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class UnionTechTreeMediator : BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>
{
  
    public UnionTechTreeMediator() : base(null)
	{
		
	}

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "show_union_tech_tree_wnd"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_tech_tree_wnd":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    private void OpenWindow()
    {
		// A null result from the load leaves View, the listeners and the request untouched.
		UIMgr.Instance.PushUIAsync<UnionTechTreeWindow>("Prefabs/UI/Panel/Union/UnionTechTree Panel", (UnionTechTreeWindow a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                // The request is sent only after View and its listener are set.
                SendTechInfoReq();
            }
        }, UIMgr.Layer.UI);
    }

    private void SendTechInfoReq()
    {
        UnionProxy.Instance.SendUnionTechLevelInfoReq();
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public void RefreshView()
    {
        if (View)
        {
            View.RefreshView();
        }
    }
}
