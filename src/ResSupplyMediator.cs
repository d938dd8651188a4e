/*
 * Mediates the resource supply window: SHOW_RES_SUPPLY opens it for an item ID, and
 * SHOW_BUY_RES_VIEW starts a purchase. The first show pushes the window and subscribes to its
 * close and tab events, the global ResSupplyBuyClick event and the item-changed event. Closing
 * pops the window, unsubscribes and clears View, so the next show builds a fresh one.
 * ResSupplyDataMgr holds the list data and the selected tab, and every refresh reads from it to
 * redraw the resource summary and item list.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Table;

public class ResSupplyMediator : BaseMediator<ResSupplyMediator, ResSupplyWindow>
{
    const byte MSG_BOX_OK_CANCEL = 46;

    public ResSupplyMediator () : base(null)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> lstInterests = new List<string>();
        lstInterests.Add("SHOW_RES_SUPPLY");
        lstInterests.Add("SHOW_BUY_RES_VIEW");
        return lstInterests;
	}

    public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
            case "SHOW_RES_SUPPLY":
            {
                notification.Receive<int>(HandleShowResSupplyWindow);
            }break;
            case "SHOW_BUY_RES_VIEW":
            {
                notification.Receive<ResSupplyItemVO>(OnResSupplyBuyClick);
            }break;
            default:
                break;
        }

       
	}

    private void HandleShowResSupplyWindow(int itemID)
    {
        // The window and its listeners are created only when there is no current view, so repeated
        // shows reuse one window and subscribe only once.
        if (this.View == null)
        {        
            this.View = UIMgr.Instance.PushUI<ResSupplyWindow>("Prefabs/UI/Panel/ResSupply/ResSupply Panel", UIMgr.Layer.UI);
            this.AddEvent();        
        }       

        // The ID is read as an item subtype. Only Food, Wood, Iron and Silver load data and select
        // that tab; any other value leaves a newly opened window unfilled.
        ItemSubType type = (ItemSubType)itemID;
        if (type == ItemSubType.Food || type == ItemSubType.Wood || type == ItemSubType.Iron || type == ItemSubType.Silver)
        {
            this.InitData();
            this.UpdateResView();
            this.UpdateItemView(type);
        } 
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void AddEvent()
    {
        if (this.View)
        {
            this.View.AddListener("CloseButtonClick", this.OnCloseButtonClick);
            this.View.AddListener<ItemSubType>("SwitchTab", this.OnSwitchTabClick);
        }

        GlobalEventMgr.Instance.AddListener<ResSupplyItemVO>("ResSupplyBuyClick", OnResSupplyBuyClick);
        ServerDataMgr.Instance.OnItemChanged += OnItemChangedEvent;

    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveEvent()
    {
        if (this.View)
        {
            this.View.RemoveListener("CloseButtonClick", this.OnCloseButtonClick);
            this.View.RemoveListener<ItemSubType>("SwitchTab", this.OnSwitchTabClick);
        }

        GlobalEventMgr.Instance.RemoveListener<ResSupplyItemVO>("ResSupplyBuyClick", OnResSupplyBuyClick);
        ServerDataMgr.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    private void InitData()
    {
        ResSupplyDataMgr.Instance.InitData();
    }

    /// <summary>
    /// 关闭事件
    /// </summary>
    private void OnCloseButtonClick()
    {
        if (this.View)
        {
            UIMgr.Instance.PopUI(this.View, UIMgr.Layer.UI);
        }


        // Listeners are detached before View is cleared, since RemoveEvent needs the view to
        // remove its own events.
        this.RemoveEvent();
        this.View = null;
    }

    /// <summary>
    /// 切换tab事件
    /// </summary>
    /// <param name="type"></param>
    private void OnSwitchTabClick(ItemSubType type)
    {
        if (this.View)
        {
            // Clicking the already selected tab does nothing.
            if (ResSupplyDataMgr.Instance.TabType == type)
            {
                return;
            }

            this.UpdateItemView(type);
        }
    }

    /// <summary>
    /// 购买点击事件
    /// </summary>
    /// <param name="vo"></param>
    private void OnResSupplyBuyClick(ResSupplyItemVO vo)
    {
        // A purchase is offered only when the item needs buying and its gold price does not exceed
        // the player's gold; otherwise a different message box is shown. Confirming buys one unit
        // by the item's shop ID.
        int gold = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        if (vo.IsNeedBuy && vo.Gold <= gold)
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText11"), MSG_BOX_OK_CANCEL).OnConfirm(delegate()
            {
                SoltaTo.PB.Proto.ItemsField item = new SoltaTo.PB.Proto.ItemsField();
                item.item_id = vo.ItemInfo.ShopID;
                item.count = 1;
                ShopProxy.Instance.SendUseBuyTreasureReq(item);
            });
        }
        else
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MSG_BOX_OK_CANCEL);
        }
    }

    /// <summary>
    /// 道具数量变化事件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <param name="variable"></param>
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        // Item changes are ignored while no window is open. Otherwise the changed count is written
        // into the list data and both views are redrawn.
        if (this.View)
        {
            ResSupplyDataMgr.Instance.UpdateItemListVO(id, count);
            UpdateResView();
            this.UpdateItemView();
        }      
    }

    private void UpdateResView()
    {
        ResSupplyVO vo = ResSupplyDataMgr.Instance.GetBaseItemInfo();
        this.View.UpdateResView(vo);
    }



    /// <summary>
    /// 更新道具View
    /// </summary>
    private void UpdateItemView(ItemSubType tabType)
    {
        // The tab is stored in ResSupplyDataMgr before redrawing, so later refreshes, such as
        // those after item changes, keep the same tab.
        ResSupplyDataMgr.Instance.TabType = tabType;
        UpdateResView();
        this.UpdateItemView();
    }

    private void UpdateItemView()
    {
        // The item list view receives only the entry count of the current data.
        int count = ResSupplyDataMgr.Instance.GetResList().Count;
        View.InitItemView(count);
    }
}
