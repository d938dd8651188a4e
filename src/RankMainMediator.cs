/*
 * Drives the rank main window from PureMVC notifications. SHOW_RANK_MAIN_WIN only asks RankProxy
 * for rank info. The window is created later, when the proxy's reply raises UPDATE_RANK_MAIN_WIN;
 * that loads the window asynchronously on first use and refreshes it afterwards. Each of the six
 * category buttons records the choice in RankDataCenter and then sends the matching lord or union
 * request. Listeners are attached once the view exists and removed on PreClose, which also clears
 * View so the next update reopens the window.
 */
using PureMVC.Interfaces;

public class RankMainMediator : BaseMediator<RankMainMediator, RankMainWindow>
{
    public RankMainMediator() : base(null)
    {

    }

    /// <summary>
    /// HandleNotification has a case for each name returned here; a name added here without a
    /// matching case falls through to the empty default.
    /// </summary>
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        System.Collections.Generic.List<string> lstInterestNotification = new System.Collections.Generic.List<string>();
        lstInterestNotification.Add(RankNotifypublic.SHOW_RANK_MAIN_WIN);
        lstInterestNotification.Add(RankNotifypublic.UPDATE_RANK_MAIN_WIN);
        return lstInterestNotification;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch(Notification.Name)
        {
            case RankNotifypublic.SHOW_RANK_MAIN_WIN:
                Notification.Receive(HandleShowRankMainWin);
                break;
            case RankNotifypublic.UPDATE_RANK_MAIN_WIN:
                Notification.Receive(HandleUpdateRankMainWin);
                break;
            default:
                break;
        }
    }

    private void AddEvent()
    {
        // This is guarded because View is null before the async load finishes and after close. The
        // event names must equal the strings RankMainWindow passes to Broadcast.
        if(View)
        {
            View.AddListener(nameof(View.PreClose),OnCloseWin);
            View.AddListener(RankMainWindow.lord_power_rank, OnLordPowerClick);
            View.AddListener(RankMainWindow.lord_castle_rank, OnLordCastleClick);
            View.AddListener(RankMainWindow.lord_eliminate_rank, OnLordEliminateClick);
            View.AddListener(RankMainWindow.lord_lv_rank, OnLordLvClick);
            View.AddListener(RankMainWindow.union_eliminate_rank, OnUnionEliminateClick);
            View.AddListener(RankMainWindow.union_power_rank, OnUnionPowerClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(nameof(View.PreClose), OnCloseWin);
            View.RemoveListener(RankMainWindow.lord_power_rank, OnLordPowerClick);
            View.RemoveListener(RankMainWindow.lord_castle_rank, OnLordCastleClick);
            View.RemoveListener(RankMainWindow.lord_eliminate_rank, OnLordEliminateClick);
            View.RemoveListener(RankMainWindow.lord_lv_rank, OnLordLvClick);
            View.RemoveListener(RankMainWindow.union_eliminate_rank, OnUnionEliminateClick);
            View.RemoveListener(RankMainWindow.union_power_rank, OnUnionPowerClick);
        }
    }

    private void OnCloseWin()
    {
        // Clearing View after unhooking makes HandleUpdateRankMainWin treat the next update as a
        // fresh open rather than refreshing a closed window.
        RemoveEvent();
        View = null;
    }

    private void OnLordPowerClick()
    {
        // Each click handler sets rankState and the category type in RankDataCenter before sending
        // the request, so the selection is stored ahead of the response. The enum is cast to int
        // for the request's type field.
        Singleton<RankDataCenter>.Instance.rankState = RankState.Lord;
        Singleton<RankDataCenter>.Instance.lordRankType = LordRankType.LordPower;
        BaseProxy<RankProxy>.Instance.SendRankChartLordReq((int)LordRankType.LordPower);
    }

    private void OnLordCastleClick()
    {
        Singleton<RankDataCenter>.Instance.rankState = RankState.Lord;
        Singleton<RankDataCenter>.Instance.lordRankType = LordRankType.LordCastle;
        BaseProxy<RankProxy>.Instance.SendRankChartLordReq((int)LordRankType.LordCastle);
    }

    private void OnLordEliminateClick()
    {
        Singleton<RankDataCenter>.Instance.rankState = RankState.Lord;
        Singleton<RankDataCenter>.Instance.lordRankType = LordRankType.LordEliminate;
        BaseProxy<RankProxy>.Instance.SendRankChartLordReq((int)LordRankType.LordEliminate);
    }

    private void OnLordLvClick()
    {
        Singleton<RankDataCenter>.Instance.rankState = RankState.Lord;
        Singleton<RankDataCenter>.Instance.lordRankType = LordRankType.LordLv;
        BaseProxy<RankProxy>.Instance.SendRankChartLordReq((int)LordRankType.LordLv);
    }

    private void OnUnionEliminateClick()
    {
        // The union handlers set unionRankType and use the union request, leaving lordRankType as
        // it was.
        Singleton<RankDataCenter>.Instance.rankState = RankState.Union;
        Singleton<RankDataCenter>.Instance.unionRankType = UnionRankType.UnionEliminate;
        BaseProxy<RankProxy>.Instance.SendRankChartUnionReq((int)UnionRankType.UnionEliminate);
    }

    private void OnUnionPowerClick()
    {
        Singleton<RankDataCenter>.Instance.rankState = RankState.Union;
        Singleton<RankDataCenter>.Instance.unionRankType = UnionRankType.UnionPower;
        BaseProxy<RankProxy>.Instance.SendRankChartUnionReq((int)UnionRankType.UnionPower);
    }

    private void HandleUpdateRankMainWin()
    {
        if (null == View)
        {
            UIMgr.Instance.PushUIAsync<RankMainWindow>("Prefabs/UI/Panel/Rank/RankMain Panel", (p) =>
            {
                // View, the listeners and the first UpdateView are all set inside the callback,
                // because the window exists only once the prefab has loaded.
                View = p;
                AddEvent();
                View.UpdateView();
            }, UIMgr.Layer.UI);
        }
        else
        {
            // On later updates the existing window is only refreshed and no new one is pushed.
            View.UpdateView();
        }
    }

    private void HandleShowRankMainWin()
    {
        // This does not open the window; it only requests rank info, and the proxy's reply raises
        // UPDATE_RANK_MAIN_WIN.
        BaseProxy<RankProxy>.Instance.SendRankChartInfoReq();
    }

    




}
