/*
 * Runs the union shop window, which has two tabs sharing one list view. Tab 1 holds items fetched
 * from the server. Tab 2 holds items built from UnionShopTable once per opening. Each tab keeps
 * its own LoopDataHolder, and GetCurLDH picks the one the view reads. A row click sends the
 * selected item to the buy popup, and OnNetBuy turns the popup's result into a sell or buy request
 * according to the current tab. Closing clears both lists and the tab state, and every opening
 * starts on tab 1.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionShopMediator : BaseMediator<UnionShopMediator, UnionShopWindow>
{
    /// <summary>
    /// True once the tab-2 list has been built from the table in this opening; it is cleared on
    /// close.
    /// </summary>
    private bool buyinListInit = false;
    /// <summary>
    /// Holds 1 or 2 for the open tab. It is -1 before the first opening and 0 after a close, so the
    /// first switch after an opening is never skipped as a repeat.
    /// </summary>
    public int curTab = -1;
    SellOutData sellOutData = new SellOutData();
    BuyInData buyInData = new BuyInData();

    public UnionShopMediator() : base(null)
	{
		
	}

    public LoopDataHolder<UnionShopItemVo> GetCurLDH()
    {
        // Any value other than 1, including -1 and 0, reads the tab-2 holder.
        return curTab == 1 ? sellOutData.Ldh : buyInData.Ldh;
    }

    
    
    //初始化item配置数据
    private void InitConfigData()
    {
        // Each table row becomes a vo holding its item id, a prop ItemBase and the row itself. The
        // list keeps the order returned by GetAllData.
        var cfgItems = TableDataMgr.GetTable<UnionShopTable>().GetAllData();

        var items = new List<UnionShopItemVo>();

        cfgItems.ForEach(x =>
        {
            var t = new UnionShopItemVo();
            t.itemId = x.Itemid;
            t.itembase = new ItemBase(x.Itemid, ItemType.propItem);
            t.cfgData = x;
            items.Add(t);
        });
        buyInData.SetData(items);
        buyinListInit = true;
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);

            View.AddListener<int>("switchWinTab", OnSwitchWinTab);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);

            View.RemoveListener<int>("switchWinTab", OnSwitchWinTab);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
        curTab = 0;
        buyinListInit = false;
        sellOutData.Clear();
        buyInData.Clear();
    }

    private void OnSwitchWinTab(int tab)
    {
        // Reselecting the current tab does nothing, so tab 1 does not request its list again on
        // every click.
        if (curTab == tab)
        {
            return;
        }
        curTab = tab;
        if (curTab == 1)//拉取卖出列表
        {
            UnionProxy.Instance.SendUnionShopItemListReq();
        }
        else if (curTab == 2)  //拉取购入列表
        {
            // The table list is built only on the first switch to tab 2 in each opening; later
            // switches just redraw it.
            if (!buyinListInit)
            {
                InitConfigData();
            }
            if (View)
                View.RefreshView(buyInData.GetData().Count);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            "show_union_shop_panel"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_shop_panel":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    private void OpenWindow()
    {
		UIMgr.Instance.PushUIAsync<UnionShopWindow>("Prefabs/UI/Panel/Union/UnionShop Panel" ,(UnionShopWindow a) =>
        {
            if(a != null)
            {
				ViewComponent = a;
				AddEvent();
				// Switching to tab 1 here requests the server list. The view is redrawn when
				// OnUnionShopItemListResp arrives.
				OnSwitchWinTab(1);
            }
        }, UIMgr.Layer.UI);
    }

    public void OnUnionShopItemListResp(List<ItemsField> iteminfo)
    {
        var items = new List<UnionShopItemVo>();

        iteminfo.ForEach(x =>
        {
            var t = new UnionShopItemVo();
            t.itemId = x.item_id;
            t.itembase = new ItemBase(x, ItemType.propItem);
            t.cfgData = TableDataMgr.GetTable<UnionShopTable>().GetDataByItemId(x.item_id);
            items.Add(t);
        });

        sellOutData.SetData(items);
        // The list is always stored, but the view is redrawn only while tab 1 is open.
        if (View != null && curTab == 1)
        {
            View.RefreshView(items.Count);
        }
    }

    internal void OnSellOutResp(List<ItemsField> iteminfo)
    {
        // A sell reply carries the updated item list and is handled exactly like a new list.
        OnUnionShopItemListResp(iteminfo);
    }

    internal void OnBuyClick(int index)
    {
        // The index points into whichever tab is open, because GetCurLDH follows curTab.
        var it = GetCurLDH().GetDataByIndex(index) as UnionShopItemVo;
        if(it == null)
        {
            Debuger.LogError("data null??check--->" + index);
            return;
        }
        
        AppFacade.Instance.SendNotification("show_union_shop_buy_item_popup", it);
    }

    public void OnNetBuy(ItemsField it)
    {
        // Tab 1 sells the item, and tab 2 buys it in. Any other tab sends nothing.
        if (curTab == 1)
        {
			UnionProxy.Instance.SendSellOutReq(it);
        }
        else if (curTab == 2)
        {
			UnionProxy.Instance.SendBuyInReq(it);
        }
    }

    public void RefreshView()
    {
        if (curTab == 2 && View != null)
        {
            View.RefreshView(buyInData.GetData().Count);
        }
    }

    public bool HasBuyInPermission()
    {
        return UnionMemberDataCenter.Instance.CheckPerms((int)UnionPerms.IN_GOODS);
    }

	//一个缓存数据的类
	class SellOutData : ILDobj<UnionShopItemVo>
    {
		LoopDataHolder<UnionShopItemVo> _ldh = new LoopDataHolder<UnionShopItemVo>();

		public LoopDataHolder<UnionShopItemVo> Ldh
		{
			get
			{
				return _ldh;
			}
			set
			{
				_ldh = value;
			}
		}

		public void Clear()
		{
			_ldh.Clear();
		}

		public List<UnionShopItemVo> GetData()
		{
			return _ldh.GetData();
		}

		public UnionShopItemVo GetDataByIndex(int index)
		{
			return _ldh.GetDataByIndex(index);
		}

		public void SetData(List<UnionShopItemVo> list)
		{
			_ldh.SetData(list);
		}

		public void SetSelected(int index, bool isSelected)
		{
			_ldh.SetSelected(index, isSelected);
		}
		public void SetSelected(bool select)
		{
			_ldh.SetSelected(select);
		}
	}

	/// <summary>
	/// A thin wrapper that passes every call to its own LoopDataHolder, with the same shape as
	/// SellOutData.
	/// </summary>
	class BuyInData : ILDobj<UnionShopItemVo>
	{
		LoopDataHolder<UnionShopItemVo> _ldh = new LoopDataHolder<UnionShopItemVo>();

		public LoopDataHolder<UnionShopItemVo> Ldh
		{
			get
			{
				return _ldh;
			}
			set
			{
				_ldh = value;
			}
		}

		public void Clear()
		{
			_ldh.Clear();
		}

		public List<UnionShopItemVo> GetData()
		{
			return _ldh.GetData();
		}

		public UnionShopItemVo GetDataByIndex(int index)
		{
			return _ldh.GetDataByIndex(index);
		}

		public void SetData(List<UnionShopItemVo> list)
		{
			_ldh.SetData(list);
		}

		public void SetSelected(int index, bool isSelected)
		{
			_ldh.SetSelected(index, isSelected);
		}
		public void SetSelected(bool select)
		{
			_ldh.SetSelected(select);
		}
	}
}
