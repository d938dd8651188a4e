/*
 * Connects the watchtower window to app notifications. "jianshi" opens the window once and asks
 * the server for warnings. "tower_spy_refresh" stores the warning list; if the window is open, it
 * redraws the list and passes it on to the army detail and resource trade mediators.
 * "tower_spy_item_click" routes a row's warning to one of those detail views according to its
 * purpose. The window's PreClose event unhooks the listeners and clears the view, the data and the
 * open flag.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class TowerSpyMediator : BaseMediator<TowerSpyMediator, TowerSpyWindow>
{
    /// <summary>
    /// Set once the async load delivers a view, and cleared on PreClose.
    /// </summary>
    public bool IsViewOpen { get; private set; }
    /// <summary>
    /// Last warning list received; reset to null when the window closes.
    /// </summary>
    List<WarnPlayer> dataList = null;

    public TowerSpyMediator()
        : base(null)
    {

    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener(TowerSpyWindow.ignoreBtn, OnIgnore);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(TowerSpyWindow.ignoreBtn, OnIgnore);
        }
    }

    void OnPreClose()
    {
        // Must run before View is cleared, because RemoveEvent needs View to detach the listeners.
        RemoveEvent();
        View = null;
        dataList = null;
        IsViewOpen = false;
    }

    void OnIgnore()
    {
        TowerMediator.Instance.IgnoreAll();
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("jianshi");
        list.Add("tower_spy_refresh");
        list.Add("tower_spy_item_click");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "jianshi":
                notification.Receive(HandleOpenWnd);
                break;
            case "tower_spy_refresh":
                notification.Receive<List<WarnPlayer>>(HandleRefreshWnd);
                break;
            case "tower_spy_item_click":
                notification.Receive<WarnPlayer>(HandleItemClick);
                break;
        }
    }

    void HandleItemClick(WarnPlayer data)
    {
        if (data == null)
        {
            Debuger.LogError("data not find???");
            return;
        }
        // Resource, alliance territory and headquarters attacks open the army detail. City attacks
        // open the resource trade view. Rally, monster and unlisted purposes do nothing.
        switch (data.purpose)
        {
			case (int)TroopModeType.TROOP_MODE_ATTACK_RES:
            case (int)TroopModeType.TROOP_MODE_ATTACK_UNION://联盟领地攻击
			case (int)TroopModeType.TROOP_MODE_ATTACK_HEADQUARTER:
                AppFacade.Instance.SendNotification("show_tower_army_detail", data);
                break;
			case (int)TroopModeType.TROOP_MODE_RALLY:       
            case (int)TroopModeType.TROOP_MODE_ATTACK_MONSTER:
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_CITY:
                AppFacade.Instance.SendNotification("show_tower_res_trade", data);
                break;
        }
    }

    void HandleRefreshWnd(List<WarnPlayer> _list)
    {
        // A null list is ignored and the previous data is kept.
        if (_list == null)
        {
            return;
        }
        dataList = _list;
        // The window and the detail mediators are updated only while this window is open;
        // otherwise the list is just stored.
        if (View)
        {
            View.RefreshView(_list);
            TowerResTradeMediator.Instance.UpdateProgress(_list);
            TowerArmyDetailMediator.Instance.UpdateProgress(_list);
        }
    }

    void HandleOpenWnd()
    {
        if (View != null)
        {
            Debuger.LogError("window TowerSpyWindow allready exist!!");
            return;
        }
        Singleton<UIMgr>.Instance.PushUIAsync<TowerSpyWindow>("Prefabs/UI/Panel/Tower/TowerSpy Panel", delegate(TowerSpyWindow view)
        {
            // View and the listeners are set before the warning request goes out, because
            // HandleRefreshWnd draws only when View is set.
            if (view != null)
            {
                IsViewOpen = true;
                View = view;
                AddEvent();
                TowerProxy.Instance.SendWarnReq();
            }
        }, UIMgr.Layer.UI);
    }
}
