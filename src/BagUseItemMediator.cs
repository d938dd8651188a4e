/*
 * Mediates the item use window. ShowBagUseItemWindow carries an item ID and a unit quantity: the
 * ID is stored, the panel loads asynchronously, and the quantity is applied only when it is
 * positive. The window's useBtn event sends a use request for the stored ID with the chosen count,
 * then pops the window. Item 1101109 goes to WishTreeProxy, and every other ID goes to BagMgr's
 * proxy. PreClose removes the listeners and resets curPropId to 0.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class BagUseItemMediator : BaseMediator<BagUseItemMediator,BagUseItemWindow>
{
    int curPropId;

    public BagUseItemMediator()
	: base(null)
	{
        
	}

	private void AddEvent()
	{
		if (View) 
		{			
			View.AddListener("PreClose", OnPreClose);
            View.AddListener<int>("useBtn", OnUse);
		}
	}

	private void RemoveEvent()
	{
		if (View) 
		{
			View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<int>("useBtn", OnUse);
        }
	}

	private void OnPreClose()
	{
		RemoveEvent();
		View = null;
        curPropId = 0;
	}

	private void OnUse(int useCount)
	{
        // curPropId is 0 before any show and after PreClose, so a use event then sends nothing and
        // logs an error.
        if (this.curPropId != 0)
        {
			var item = new  ItemsField();
			item.item_id = curPropId;
			item.count = useCount;
            //使用心愿树的道具特殊处理
            if(item.item_id == 1101109)
            {
                //发送心愿树使用道具请求
               BaseProxy<WishTreeProxy>.Instance.SendUseWishTreePropReq(this.curPropId,useCount);
            }
            else
            {
                //发送道具使用请求
                Singleton<BagMgr>.Instance.mProxy.SendUseItemofTreasureGetItemsReq(item);
            }
            // Closes without waiting for a response; on the BagMgr route, the use sound plays
            // later when BagProxy receives the reply.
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
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI); 
	    }
        else
        {
            Debuger.LogError("view not exist??");
        }      
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("ShowBagUseItemWindow");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case "ShowBagUseItemWindow":
                notification.Receive<int,int>(HandleShowBagUseItemWindow);
                break;
            default:
                break;
        }
    }

    private void HandleShowBagUseItemWindow(int propID, int unitQuantity)
    {
        this.curPropId = propID;
        Singleton<UIMgr>.Instance.PushUIAsync<BagUseItemWindow>("Prefabs/UI/Panel/Bag/BagUseItem Panel", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                // A unit quantity of 0, as BagTipsMediator sends, skips SetUnitQuantity entirely.
                if(unitQuantity > 0)
                {
                    a.SetUnitQuantity(unitQuantity);
                }
                a.RefreshView(curPropId);                       
            }
        },UIMgr.Layer.UI);
    }
}
