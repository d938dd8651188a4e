/*
 * Opens and refreshes the quick buy-and-use window for one item subtype and keeps it in step with
 * the player's inventory. An open notification stores its QuickBuyMsgBody in QuickBuyUseDataMgr,
 * which then serves as the current window's state; update notifications and item-change events are
 * compared against it by subType. The window is created asynchronously, and View and the PreClose
 * and item-change listeners are set only inside that callback; PreClose detaches them and clears
 * View. Both open and update build the list from GetShoppingItems and reinitialise
 * ResSupplyDataMgr before handing it to the window.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;
public class QuickBuyUseMediator : BaseMediator<QuickBuyUseMediator, QuickBuyAndUseWindow>
{
	public QuickBuyUseMediator() : base(null)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"open_quickbuyuse_window",
			"update_quickbuyuse_window"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case "open_quickbuyuse_window":
			notification.Receive<QuickBuyMsgBody>(new Action<QuickBuyMsgBody>(this.HandleOpenQuickBuyUseWindow));
			break;
		case "update_quickbuyuse_window":
			notification.Receive<QuickBuyMsgBody>(new Action<QuickBuyMsgBody>(this.HandleUpdateQuickBuyUseWindow));
			break;
		}
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", new Callback(this.OnPreClose));
		}
		Singleton<ServerDataMgr>.Instance.OnItemChanged += this.OnItemChangedEvent;
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", new Callback(this.OnPreClose));
		}
		Singleton<ServerDataMgr>.Instance.OnItemChanged -= this.OnItemChangedEvent;
	}

	/// <summary>
	/// Runs for every item change while registered: it updates ResSupplyDataMgr counts, rebuilds
	/// the list when the changed item shares the window's subtype, and pushes a new LordPhysical
	/// total when it differs from msg.ownNum.
	/// </summary>
	private void OnItemChangedEvent(int id, int count, int variable)
	{
		if (View)
		{
			Singleton<ResSupplyDataMgr>.Instance.UpdateItemListVO(id, count);
			QuickBuyMsgBody msg = Singleton<QuickBuyUseDataMgr>.Instance.msg;
			if (msg == null)
			{
				return;
			}
			ItemPB dataByID = TableDataMgr.GetTable<ItemTable>().GetDataByID(id);
			if (dataByID == null)
			{
				Debuger.LogError(string.Format("QuickBuyUseMediator OnItemChangedEvent can not find data where id={0} from ItemTable.", id), new object[0]);
				return;
			}
			// Items of other subtypes skip the list rebuild but still reach the LordPhysical check
			// below.
			int subtypes = dataByID.Subtypes;
			if (msg != null && msg.subType == subtypes)
			{
				List<QuickBuyUseVO> shoppingItems = Singleton<QuickBuyUseDataMgr>.Instance.GetShoppingItems(Singleton<QuickBuyUseDataMgr>.Instance.msg.subType);
				if (shoppingItems != null && shoppingItems.Count > 0)
				{
					QuickBuyAndUseWindow view = this.GetView();
					if (view)
					{
						view.InitData(shoppingItems);
					}
				}
			}
			int itemInfoBaseNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LordPhysical);
			// Example: ownNum 5 and a new total of 7 sets ownNum to 7, refreshes the window
			// through HandleUpdateQuickBuyUseWindow, which accepts it because the stored message
			// is this same object, and broadcasts 7 as update_lord_power.
			if (itemInfoBaseNum != msg.ownNum)
			{
				msg.ownNum = itemInfoBaseNum;
				this.HandleUpdateQuickBuyUseWindow(msg);
				AppFacade.Instance.SendNotification<int>("update_lord_power", itemInfoBaseNum);
			}
		}
	}

	private void OnPreClose()
	{
		// Listeners are removed before View is cleared because RemoveEvent only unregisters the
		// PreClose callback while View is set.
		this.RemoveEvent();
		base.View = null;
	}

	private QuickBuyAndUseWindow GetView()
	{
		if (null == base.View)
		{
			Debuger.LogError("QuickBuyUseMediator GetView View is null!", new object[0]);
			return null;
		}
		return base.View;
	}

	private void InitData()
	{
		Singleton<ResSupplyDataMgr>.Instance.InitData();
	}

	private void HandleOpenQuickBuyUseWindow(QuickBuyMsgBody msg)
	{
		// Stored before the null check, so a null message also clears the current window's state.
		Singleton<QuickBuyUseDataMgr>.Instance.msg = msg;
		if (msg == null)
		{
			Debuger.LogError("HandleOpenQuickBuyUseWindow msg is null.", new object[0]);
			return;
		}
		int subType = msg.subType;
		List<QuickBuyUseVO> shoppingItems = Singleton<QuickBuyUseDataMgr>.Instance.GetShoppingItems(subType);
		// With nothing to list, a toast is shown and no window is opened.
		if (shoppingItems == null || shoppingItems.Count <= 0)
		{
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ZeroItems", false, false));
			return;
		}
		// View and the listeners are set only when the prefab finishes loading, so notifications
		// arriving before then see a null View.
		Singleton<UIMgr>.Instance.PushUIAsync<QuickBuyAndUseWindow>("Prefabs/UI/Panel/QuickBuyUse/QuickBuyAndUse Panel", delegate(QuickBuyAndUseWindow a)
		{
			this.View = a;
			this.AddEvent();
			this.InitData();
			QuickBuyAndUseWindow view = this.GetView();
			if (view)
			{
				if (shoppingItems == null || shoppingItems.Count <= 0)
				{
					Debuger.LogError("HandleOpenQuickBuyUseWindow GetView returned null.", new object[0]);
					return;
				}
				view.InitData(shoppingItems);
			}
		}, UIMgr.Layer.UI);
	}

	private void HandleUpdateQuickBuyUseWindow(QuickBuyMsgBody msg)
	{
		if (msg == null)
		{
			Debuger.LogError("HandleUpdateQuickBuyUseWindow msg is null.", new object[0]);
			return;
		}
		QuickBuyMsgBody msgInCurWnd = Singleton<QuickBuyUseDataMgr>.Instance.msg;
		// Updates for a different subtype, or when nothing has been opened, are ignored.
		if (msgInCurWnd == null || msg.subType != msgInCurWnd.subType)
		{
			return;
		}
		// The message is replaced even when no window is showing, so a later item change compares
		// against its ownNum.
		Singleton<QuickBuyUseDataMgr>.Instance.msg = msg;
		if (null == base.View)
		{
			return;
		}
		int subType = msg.subType;
		List<QuickBuyUseVO> shoppingItems = Singleton<QuickBuyUseDataMgr>.Instance.GetShoppingItems(subType);
		if (shoppingItems == null || shoppingItems.Count <= 0)
		{
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ZeroItems", false, false));
			return;
		}
		this.InitData();
		QuickBuyAndUseWindow view = this.GetView();
		if (view)
		{
			if (shoppingItems == null || shoppingItems.Count <= 0)
			{
				Debuger.LogError("HandleUpdateQuickBuyUseWindow GetView returned null.", new object[0]);
				return;
			}
			view.InitData(shoppingItems);
		}
	}
}
