/*
 * Opens the union shop purchase popup for the item carried by the show notification and keeps that
 * item in vo. On the window's "Buy" event it builds an item request from the item id and the
 * chosen count, passes it to the union shop mediator's network buy, and pops the window. Listeners
 * are attached only after the asynchronous window load returns a window. They are removed on
 * "PreClose", which also clears View.
 */
using System.Collections.Generic;

public class UnionBuyItemMediator : BaseMediator<UnionBuyItemMediator, UnionBuyItemWindow>
{
	/// <summary>
	/// The item from the most recent open request. It is not cleared on close, so OnBuy always
	/// reads the last item that was opened.
	/// </summary>
	UnionShopItemVo vo = null;

	public UnionBuyItemMediator() : base(null) { }
	#region IMediator
	public override IList<string> ListNotificationInterests()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_SHOP_BUY_ITEM_POPUP);
		return eventLists;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_SHOP_BUY_ITEM_POPUP:
			notification.Receive<UnionShopItemVo>(OpenWindow);
			break;
		default:
			break;
		}
	}
	#endregion

	void AddEvent()
	{
		if(View == null)
			return;
		
		View.AddListener("PreClose", OnPreClose);
		View.AddListener<int>("Buy", OnBuy);
	}

	void RemoveEvent()
	{
		if(View == null)
			return;

		View.RemoveListener("PreClose", OnPreClose);
		View.RemoveListener<int>("Buy", OnBuy);
	}

	void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}

	void OnBuy(int useCount)
	{		
		if(vo != null)
		{
			var item = new SoltaTo.PB.Proto.ItemsField();
			item.item_id = vo.itemId;
			item.count = useCount;
			UnionShopMediator.Instance.OnNetBuy(item);
			// The buy request is handed off before the window is popped. ActiveClose only logs if
			// View is already null.
			ActiveClose();
		}
		else
		{
			Debuger.LogError("id = 0 ???");
		}
	}

	void ActiveClose()
	{
		if(View != null)
		{
			Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
		}
		else
		{
			Debuger.LogError("view not exist??");
		}
	}

	void OpenWindow(UnionShopItemVo unionShopItemVo)
	{
		if(unionShopItemVo == null)
		{
			return;
		}
		// Stored before the asynchronous load starts, so both the load callback and later Buy
		// clicks see this item. A null payload returns early and leaves the previous item in
		// place.
		vo = unionShopItemVo;

		Singleton<UIMgr>.Instance.PushUIAsync<UnionBuyItemWindow>(
				"Prefabs/UI/Panel/Union/UnionBuyItem Popup"
				, delegate( UnionBuyItemWindow a )
			{
				if (a != null)
				{
					View = a;
					AddEvent();
					a.RefreshView(vo);
				}
			}
			, UIMgr.Layer.UI);
	}
}
