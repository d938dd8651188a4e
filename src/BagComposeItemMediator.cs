/*
 * Mediates the compose window. ShowBagComposeItemWindow stores the target item ID, reads that
 * item's ComNeed list from ItemTable and opens the panel asynchronously, adding listeners once the
 * panel exists. The window's composeBtn event sends a compose request for the target with the
 * chosen count through BagMgr's proxy, then pops the window. PreClose removes the listeners and
 * drops View, but targetId stays set until the next show replaces it.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Table;

public class BagComposeItemMediator : BaseMediator<BagComposeItemMediator,BagComposeItemWindow>
{	
    int targetId;

    public BagComposeItemMediator()
	: base(null)
	{
       
	}

	private void AddEvent()
	{
		if (View) 
		{			
			View.AddListener("PreClose", OnPreClose);
            View.AddListener<int>("composeBtn", OnCompose);
		}
	}

	private void RemoveEvent()
	{
		if (View) 
		{
			View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<int>("composeBtn", OnCompose);
        }
	}

	private void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}

	private void OnCompose(int composeCount)
	{
        // A zero targetId means no show notification has set a target yet, so nothing is sent and
        // an error is logged.
        if (this.targetId != 0)
        {
            var item = new SoltaTo.PB.Proto.ItemsField();
            item.item_id = targetId;
            item.count = composeCount;
            Singleton<BagMgr>.Instance.mProxy.SendComposeItemsReq(item);
            // The window closes right after sending, without waiting for ComposeItemResp, whose
            // handler is empty.
            ActiveClose();
		}
        else
        {
            Debuger.LogError("id = 0 ???");        
        }   
	} 

	private void ActiveClose()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View,UIMgr.Layer.UI);           
	    }
        else
        {
            Debuger.LogError("view not exist??");
        }       
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("ShowBagComposeItemWindow");
        list.Add("RefreshBagComposeItemWindow");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case "ShowBagComposeItemWindow":
                notification.Receive<int>(HandleShowBagComposeItemWindow);
                break;
            case "RefreshBagComposeItemWindow":
                notification.Receive(HandleRefreshBagComposeItemWindow);          
                break;
            default:
                break;
        }
    }

    private void HandleShowBagComposeItemWindow(int id)
    {
        targetId = id;
        var itemConfig = TableDataMgr.GetTable<ItemTable>().GetData(targetId);
        // The ingredient list is read before the panel starts loading and is handed to RefreshView
        // once the load finishes.
        var dependItems = itemConfig.ComNeed.Items;

        Singleton<UIMgr>.Instance.PushUIAsync<BagComposeItemWindow>("Prefabs/UI/Panel/Bag/BagComposeItem Panel", (a) =>
        {
            if (a != null)
            {
                View = a;             
                // Listeners can only be added after the async callback assigns View, since
                // AddEvent does nothing while View is unset.
                AddEvent();
                a.RefreshView(targetId, dependItems);               
            }
        },UIMgr.Layer.UI);
    }

    private void HandleRefreshBagComposeItemWindow()
    {
        
    }
}
