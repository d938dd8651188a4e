/*
 * Drives the gold-activity window. The show notification requests the gold-activity data and
 * pushes the window once. Later notifications from the proxy refresh its container, its box states
 * and the personal and guild rankings. Each refresh is skipped while no window is open, and
 * PreClose detaches the listener and clears View. This mediator only relays the ranking responses
 * and sends no ranking requests.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class GoldActivityMediator : BaseMediator<GoldActivityMediator, GoldActivityWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add(ActivityNotifyPublic.SHOW_GOLD_ACTIVITY_WIN);
        list.Add(ActivityNotifyPublic.GOLD_INTEGRAL_RANK_RESP);
        list.Add(ActivityNotifyPublic.UNION_GOLD_INTEGRAL_RANK_RESP);
        list.Add(ActivityNotifyPublic.UPDATE_GOLD_ACTIVITY_WIN);
        list.Add(ActivityNotifyPublic.BOX_AWARD_RESP);

        return list;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case ActivityNotifyPublic.SHOW_GOLD_ACTIVITY_WIN:
                Notification.Receive(OpenWnd);
                break;

            //个人排名
            case ActivityNotifyPublic.GOLD_INTEGRAL_RANK_RESP:
                Notification.Receive(IntegralRank);
                break;

            //公会排名
            case ActivityNotifyPublic.UNION_GOLD_INTEGRAL_RANK_RESP:
                Notification.Receive(UnionIntegralRank);
                break;

            case ActivityNotifyPublic.UPDATE_GOLD_ACTIVITY_WIN:
                Notification.Receive(UpdateWnd);
                break;

            case ActivityNotifyPublic.BOX_AWARD_RESP:
                // BoxAwardShowMediator also handles BOX_AWARD_RESP. Here it only asks the window
                // to update its box states.
                Notification.Receive(UpdateBox);
                break;
        }
    }

    private void OpenWnd()
    {
        // The request goes out on every show, even when the window is already open, so showing
        // again refreshes the data.
        BaseProxy<ActivityCneterProxy>.Instance.SendGoldActivityReq();
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GoldActivityWindow>("Prefabs/UI/Panel/ActivityCenter/GoldActivity Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    private void UpdateWnd()
    {
        if (View)
        {
            View.UpdateGoldActivityContainer();
        }
    }

    //宝箱领取状态
    private void UpdateBox()
    {
        if (View)
        {
            View.UpdateBoxState();
        }
    }

    #region event

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("GoldActivityWindow is null!!");
            return;
        }

        View.AddListener("PreClose", OnPreClose);
    }

    private void OnPreClose()
    {
        RemoveEvent();
        // With View cleared, the next show pushes a new window, and responses are ignored until
        // then.
        View = null;
    }

    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("GoldActivityWindow is null!!");
            return;
        }

        View.RemoveListener("PreClose", OnPreClose);
    }
    #endregion

    private void IntegralRank()
    {
        if (View)
        {
            View.IntegralRank();
        }
    }

    private void UnionIntegralRank()
    {
        if (View)
        {
            View.UnionIntegralRank();
        }
    }
}
