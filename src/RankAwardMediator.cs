/*
 * Opens the rank-reward window and fills it with the reward rows whose state matches rankAward.
 * Showing again while the window is open skips the push but still refreshes the rows and the
 * title. PreClose detaches the listener and clears View.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class RankAwardMediator : BaseMediator<RankAwardMediator, RankAwardWindow>
{

    /// <summary>
    /// This field is static, so it keeps its value across openings and is read on every show. Set
    /// it before sending SHOW_ACTIVITY_RANK_AWARD_WIN to pick another reward group.
    /// </summary>
    public static GoldActivityBoxType rankAward = GoldActivityBoxType.GoldActivityLogin;

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add(ActivityNotifyPublic.SHOW_ACTIVITY_RANK_AWARD_WIN);

        return list;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case ActivityNotifyPublic.SHOW_ACTIVITY_RANK_AWARD_WIN:
                Notification.Receive(OpenWnd);
                break;
        }
    }

    private void OpenWnd()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<RankAwardWindow>("Prefabs/UI/Panel/ActivityCenter/RankAward Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        ShowAwardGoods();
    }

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("RankAwardWindow is null!!");
            return;
        }

        View.AddListener("PreClose", OnPreClose);
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("RankAwardWindow is null!!");
            return;
        }

        View.RemoveListener("PreClose", OnPreClose);
    }

    //显示物品
    private void ShowAwardGoods()
    {
        if (View)
        {
            // The enum value is used as the table's state key. If the table returns null, the row
            // count stays as it was, but the title is still set.
            List<GoldActivityRewardPB> rewardGoods = TableDataMgr.GetTable<GoldActivityRewardTable>().GetDataByState((int)rankAward);
            if (rewardGoods != null)
            {
                View.Refresh(rewardGoods.Count);
            }
            View.UpdateTitle(rankAward);
        }
    }
}
