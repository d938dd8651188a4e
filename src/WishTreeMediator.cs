/*
 * Links wish tree notifications to WishTreeWindow. "xuyuan" asks the proxy for the tree list, and
 * the proxy answers with "init_wish_tree_num_data". That notification pushes the panel on first
 * use, registers the close and item-change listeners, and fills the window. Later notifications
 * only refresh counts while View is set. On PreClose the listeners are removed and View is
 * cleared, so the next open pushes a new panel.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

internal class WishTreeMediator : BaseMediator<WishTreeMediator, WishTreeWindow>
{
    public WishTreeMediator() : base(null)
    {
    }
    #region UI Event

    private void AddEvent()
    {
        if (View) {
            View.AddListener("PreClose", OnPreClose);
        }
        // This subscription must be matched by the -= in RemoveEvent, or the handler keeps running
        // after the panel closes.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }
    private void RemoveEvent()
    {
        if (View) {
            View.RemoveListener("PreClose", OnPreClose);
        }
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }
    private void OnPreClose()
    {
        RemoveEvent();
        // With View cleared, HandleInitWishTreeNumData pushes a new panel the next time it runs.
        View = null;
    }
    #endregion

    #region Notification
    public override IList<string> ListNotificationInterests()
    {
        List<string> msgHandlerList = new List<string>();
        msgHandlerList.Add("init_wish_tree_num_data");
        msgHandlerList.Add("xuyuan");
        msgHandlerList.Add("show_res_num_change_tips");
        msgHandlerList.Add("update_wish_tree_free_num");
        return msgHandlerList;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "init_wish_tree_num_data":
                notification.Receive(HandleInitWishTreeNumData);
                break;
            case "xuyuan":
                notification.Receive(HandleShowWishTreeWindow);
                break;
            case "show_res_num_change_tips":
                // This notification carries the reward, but the handler ignores it and only
                // refreshes the remaining counts.
                notification.Receive<ItemsField>(HandleShowResNumChangeTips);
                break;
            case "update_wish_tree_free_num":
                notification.Receive(HandleUpdateWishTreeFreeNum);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示奇迹树菜单
    /// </summary>
    private void HandleShowWishTreeWindow()
    {
        BaseProxy<WishTreeProxy>.Instance.SendQueryWishTreeListReq();
    }
    /// <summary>
    /// 展示奇迹树资源数据
    /// </summary>
    private void HandleInitWishTreeNumData()
    {
        if (View == null)
        {
            // The panel is pushed only when there is no view. A repeated init notification re-runs
            // InitWindow on the panel that already exists.
            View = Singleton<UIMgr>.Instance.PushUI<WishTreeWindow>("Prefabs/UI/Panel/WishTree/WishTree Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.InitWindow();
        }
    }
    /// <summary>
    /// 展示资源消耗数量提示
    /// </summary>
    private void HandleShowResNumChangeTips(SoltaTo.PB.Proto.ItemsField data)
    {
        if (View)
        {
            View.UpdateRemainNum();
        }
    }
    /// <summary>
    /// 刷新奇迹树免费剩余次数
    /// </summary>
    private void HandleUpdateWishTreeFreeNum()
    {
        if (View)
        {
            View.UpdateRemainNum();
        }
    }
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        if (View)
        {
            // Only the four base resources refresh the labels; other item changes are ignored.
            if (id == (int)ItemBaseType.Food || id == (int)ItemBaseType.Wood || id == (int)ItemBaseType.Iron || id == (int)ItemBaseType.Silver)
            {
                View.UpdateResourceNumLabel();
            }
        }
    }
    #endregion 
}
