/*
 * Mediates the building-unlock popup. SHOW_BUILD_UNLOCK opens the popup if needed, builds one row
 * per unlock item of the building, and records the building's server id; USE_UNLOCK_ITEM sends the
 * unlock request for that id. Each row is usable when the player holds at least the needed count,
 * and otherwise purchasable through the item's shop entry; items without table data or a shop
 * entry are dropped. While the popup is open, item changes rebuild the affected row, and PreClose
 * clears the state and unsubscribes.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnLockBuildMediator : BaseMediator<UnLockBuildMediator, UnLockBuildPopup>
{
    private int _serverID;
    /// <summary>
    /// Rows keyed by item id. This is the same instance passed to the view, and OnItemChangedEvent
    /// reads it to find a changed item's needed count.
    /// </summary>
    private Dictionary<int, UnLockBuildVO> _unLockVOList = new Dictionary<int, UnLockBuildVO>();

    public UnLockBuildMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>
        {
            "SHOW_BUILD_UNLOCK","USE_UNLOCK_ITEM"
        };
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_BUILD_UNLOCK":
                notification.Receive<CityEntityVO>(HandleBuildUnlock);
                break;
            case "USE_UNLOCK_ITEM":
                notification.Receive<UnLockBuildVO>(HandleUseUnLockItem);
                break;
            default:
                break;
        }
    }

    #region 事件

    /// <summary>
    /// Called only when the popup is first pushed and undone in OnPreClose, so the item-change
    /// handler is attached once per opening.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    //关闭方法
    private void OnPreClose()
    {
        // With _serverID back at 0, later USE_UNLOCK_ITEM notifications send nothing.
        _serverID = 0;
        _unLockVOList.Clear();
        RemoveEvent();
        View = null;
    }

    //界面创建
    private void HandleBuildUnlock(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnLockBuildPopup>("Prefabs/UI/Panel/Build/BuildUnLock Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            Dictionary<int,UnLockBuildVO> dict = InitUnLockBuildVO(vo);
            // With no usable or purchasable rows, the view is not filled and _serverID keeps its
            // previous value.
            if (dict != null && dict.Count>0)
            {
                _serverID = vo.ServerID;
                View.InitView(dict);
            }
        }
    }

    private void HandleUseUnLockItem(UnLockBuildVO vo)
    {
        if (_serverID != 0)
        {
            // Sends the stored building id with the item id and the needed count, not the held
            // count.
            BaseProxy<CityProxy>.Instance.SendUnlockBuildReq(_serverID, vo.ItemID, vo.ItemNeedNum);
        }
    }

    #endregion

    #region function

    /// <summary>
    /// 构建vo数据
    /// </summary>
    /// <param name="vo"></param>
    /// <returns></returns>
    private Dictionary<int, UnLockBuildVO> InitUnLockBuildVO(CityEntityVO vo)
    {
        _unLockVOList.Clear();
        ItemList itemList = vo.BuildData.UnlockItems;
        if (itemList != null && itemList.Items != null)
        {
            for (int i = 0; i < itemList.Items.Count; i++)
            {
                UnLockBuildVO uvo = InitUnLockBuildVO(itemList.Items[i].ItemID, itemList.Items[i].Count);
                if (uvo != null)
                {
                    // Add throws if the building lists the same item id twice.
                    _unLockVOList.Add(uvo.ItemID, uvo);
                }
            }
        }
        return _unLockVOList;
    }

    /// <summary>
    /// 道具发通知变化
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <param name="variable"></param>
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        if (View && _unLockVOList.ContainsKey(id))
        {
            // Rebuilding with the stored needed count can switch a row between buy and use as
            // stock crosses that count. A null result leaves the view's row unchanged.
            UnLockBuildVO vo = InitUnLockBuildVO(id, _unLockVOList[id].ItemNeedNum);
            if (vo != null)
            {
                View.UpdateView(vo);
            }
        }
    }

    /// <summary>
    /// 初始化每个UnLockVO的数据 如果无数据或者数量为0则加上要购买的ShopID
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemNeedNum"></param>
    /// <returns></returns>
    private UnLockBuildVO InitUnLockBuildVO(int itemID,int itemNeedNum)
    {
        // A held count at or above the need makes the row usable, showing that count. Otherwise
        // the row needs a shop entry, and its gold price is taken from that entry's
        // NeedItem.Count.
        UnLockBuildVO vo = new UnLockBuildVO();
        vo.ItemID = itemID;
        vo.ItemNeedNum = itemNeedNum;
        ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(itemID);
        if (itemPB == null)
        {
            return null;
        }

        ItemsField itemField = Singleton<ServerDataMgr>.Instance.GetItemInfo(itemID);
        if (itemField != null && itemField.count >= itemNeedNum)
        {
            vo.ItemNum = itemField.count;
            vo.IsNeedBuy = false;
        }
        else
        {
            if (itemPB.ShopID == 0)
            {
                return null;
            }

            ShopPB shopPB = TableDataMgr.GetTable<ShopTable>().GetData(itemPB.ShopID);
            if (shopPB == null)
            {
                return null;
            }

            vo.ShopID = shopPB.ID;
            vo.ItemNum = 0;
            vo.IsNeedBuy = true;
            vo.Gold = shopPB.NeedItem.Count;
        }
        return vo;
    }

    #endregion
}
