/*
 * Drives the activity-center window. A show notification records the gold-activity entry, asks the
 * server for the activity list and pushes the window once. The later update notification sizes the
 * window's list from the two lists held in ActivityDataMgr. The window's PreClose event detaches
 * the listener and clears View, so the next show pushes a fresh window. A "jinru" notification
 * carrying a CityEntityVO only shows a toast for EventCenter buildings.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ActivityCenterMediator : BaseMediator<ActivityCenterMediator, ActivityCenterWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add(ActivityNotifyPublic.SHOW_ACTIVITY_CENTER_WIN);
        list.Add(ActivityNotifyPublic.UPDATE_ACTIVITY_CENTER_WIN);

        list.Add("jinru");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ActivityNotifyPublic.SHOW_ACTIVITY_CENTER_WIN:
                notification.Receive(OpenWnd);
                break;

            case ActivityNotifyPublic.UPDATE_ACTIVITY_CENTER_WIN:
                notification.Receive(UpdateItem);
                break;

            case "jinru":
                notification.Receive<CityEntityVO>(MonthCardTreeOpen);
                break;

        }
    }

    private void MonthCardTreeOpen(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        //摇钱树入口
        if (vo.Type == BuildType.EventCenter)
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("WishingNotOpen", false, false));
        }

    }

    private void OpenWnd()
    {
        // Runs on every show. AddActivityPath ignores the repeat, so the item buttons can find the
        // gold activity's notification by its id.
        Singleton<ActivityDataMgr>.Instance.AddActivityPath();
        BaseProxy<ActivityCneterProxy>.Instance.SendActivityListReq();

        // open ui
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<ActivityCenterWindow>("Prefabs/UI/Panel/ActivityCenter/ActivityCenter Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    private void UpdateItem()
    {
        // Started and not-started activities share one scrolled list, with started ones first.
        // With 2 started and 3 waiting, count is 5, and items 1–2 read the started list.
        int count = Singleton<ActivityDataMgr>.Instance.StartActivitList.Count + Singleton<ActivityDataMgr>.Instance.NotStartActivityList.Count;
        if (View)
        {
            View.InitItem(count);
        }
    }

    #region event

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        // Clearing View makes OpenWnd push a new window next time, and makes UpdateItem skip
        // updates while the window is closed.
        View = null;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }
    #endregion

}
