/*
 * Drives the magic mine invest window from server replies. A show request sends two read requests,
 * one for the mine's survey and one for the investor list. Whichever reply arrives first pushes
 * the window asynchronously, and the other is held in a pending field until the push callback
 * applies it. While the window is open, its invest button raises ShowSelectResWin, a successful
 * invest re-sends both read requests to refresh it, and global show and hide detail events are
 * forwarded to it. Closing the window removes the listeners and clears View, so the next reply
 * pushes a fresh window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class MagicMineInvestMediator : BaseMediator<MagicMineInvestMediator, MagicMineInvestWindow> {

    /// <summary>
    /// True between starting an async push and its callback, a gap during which View is still null.
    /// </summary>
    bool isPushing;
    /// <summary>
    /// Replies that arrived during the push. ApplyPending applies them and clears them.
    /// </summary>
    ReadInvestSurveyResp pendingInfo;
    InvestorListResp pendingList;

    public MagicMineInvestMediator() : base(null) {

    }

    public override IList<string> ListNotificationInterests() {
        List<string> attention = new List<string>();

        // Each name here needs a matching case in HandleNotification, or it falls into the default
        // branch and is ignored.
        attention.Add("ShowMagicMineInvestWin");
        attention.Add("MsgReadInvestInfoResp");
        attention.Add("MsgInvestorListResp");
        attention.Add("MsgInvestResp");

        return attention;
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case "ShowMagicMineInvestWin":
                notification.Receive(HandleShowMagicMineInvestWin);
                break;
            case "MsgReadInvestInfoResp":
                notification.Receive<ReadInvestSurveyResp>(HandleReadInvestInfoResp);
                break;
            case "MsgInvestorListResp":
                notification.Receive<InvestorListResp>(HandleInvestorListResp);
                break;
            case "MsgInvestResp":
                notification.Receive(HandleInvestResp);
                break;
            default:
                break;
        }
    }

    void AddEvent() {
        if (View) {
            View.AddListener(MagicMineInvestWindow.msg_invest, OnInvestBtnClick);
            View.AddListener("PreClose", OnPreClose);
        }

        // Row arrow buttons broadcast these events through GlobalEventMgr. They are subscribed
        // even when View is null, and the handlers check View themselves.
        Singleton<GlobalEventMgr>.Instance.AddListener("ShowInvestDetailItem", OnShowDetailItem);
        Singleton<GlobalEventMgr>.Instance.AddListener("HideInvestDetailItem", OnHideDetailItem);
    }

    void RemoveEvent() {
        if (View) {
            View.RemoveListener(MagicMineInvestWindow.msg_invest, OnInvestBtnClick);
            View.RemoveListener("PreClose", OnPreClose);
        }

        Singleton<GlobalEventMgr>.Instance.RemoveListener("ShowInvestDetailItem", OnShowDetailItem);
        Singleton<GlobalEventMgr>.Instance.RemoveListener("HideInvestDetailItem", OnHideDetailItem);
    }

    void OnPreClose() {
        // RemoveEvent must run before View is cleared, because it only detaches window listeners
        // while View is set.
        RemoveEvent();
        View = null;
    }

    void HandleInvestResp() {
        if (View) {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("InvestSuccess"));
            // Re-reading both the survey and the list refreshes the open window after an invest.
            SendSocketMsg();
        }
    }

    void HandleInvestorListResp(InvestorListResp Data) {

        // Both replies can arrive before the async push finishes. Only the first starts a push;
        // a later one is kept and applied once the window exists.
        if (null == View) {
            if (isPushing) {
                pendingList = Data;
                return;
            }
            isPushing = true;
            // The lambda captures Data, so this reply is applied inside the callback before any
            // pending reply.
            Singleton<UIMgr>.Instance.PushUIAsync<MagicMineInvestWindow>("Prefabs/UI/Panel/WorldMap/MagicMine/MagicMineInvest Panel", (MagicMineInvestWindow p) => {
                isPushing = false;
                View = p;
                AddEvent();
                View.RefreshListView(Data);
                ApplyPending();
            }, UIMgr.Layer.UI); 
            return;
        }

        View.RefreshListView(Data);
    }

    void HandleReadInvestInfoResp(ReadInvestSurveyResp Data) {

        if (null == View) {
            if (isPushing) {
                pendingInfo = Data;
                return;
            }
            isPushing = true;
            Singleton<UIMgr>.Instance.PushUIAsync<MagicMineInvestWindow>("Prefabs/UI/Panel/WorldMap/MagicMine/MagicMineInvest Panel", (MagicMineInvestWindow p) => {
                isPushing = false;
                View = p;
                AddEvent();
                RefreshBase(Data);
                ApplyPending();
            }, UIMgr.Layer.UI); 
            return;
        }

        RefreshBase(Data);
    }

    void RefreshBase(ReadInvestSurveyResp Data) {
        // A reply without magic_time is logged and dropped, leaving the timer and info view as
        // they were.
        if (Data.magic_time == null) {
            Debuger.LogError("MagicMineInvestMediator HandleReadInvestInfoResp() magic time is null");
            return;
        }

        // Calling EndTimer before StartTimer keeps repeated replies from subscribing OnTimer more
        // than once.
        View.EndTimer();
        View.StartTimer(Data.magic_time);
        View.UpdateInfoView(Data);
    }

    void ApplyPending() {
        // The fields are read and cleared before anything is applied, so the pending slots are
        // empty again whatever the refresh calls do.
        ReadInvestSurveyResp info = pendingInfo;
        InvestorListResp list = pendingList;
        pendingInfo = null;
        pendingList = null;
        if (info != null) {
            RefreshBase(info);
        }
        if (list != null) {
            View.RefreshListView(list);
        }
    }

    void HandleShowMagicMineInvestWin() {
        SendSocketMsg();
    }

    void OnInvestBtnClick() {
        AppFacade.Instance.SendNotification("ShowSelectResWin");
    }

    void SendSocketMsg() {
        BaseProxy<MapUnionProxy>.Instance.SendReadInvestInfoReq();
        BaseProxy<MapUnionProxy>.Instance.SendInvestorListReq();
    }

    void OnShowDetailItem() {
        if (View) {
            View.ShowDetaiItem();
        }
    }

    void OnHideDetailItem() {
        if (View) {
            View.HideDetailItem();
        }
    }
}
