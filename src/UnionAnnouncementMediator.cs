/*
 * Mediator that opens the union announcement window on request and fills it with the history list
 * the server sends back. Showing pushes the panel at most once, adds a pre-close listener and
 * sends a history request on every show. The reply is stored in the shared union data manager and
 * the view is refreshed with its count. Closing removes the listener and clears the view, so the
 * next show builds the panel again.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class UnionAnnouncementMediator : BaseMediator<UnionAnnouncementMediator, UnionAnnouncementWnd>
{
    public UnionAnnouncementMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> ret = new List<string>();
        ret.Add("show_union_announcement_wnd");
        ret.Add("union_announcement_resp");
        return ret;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name) {
            case "show_union_announcement_wnd":
                notification.Receive(ShowUnionAnnouncementWnd);
                break;
            case "union_announcement_resp":
                notification.Receive<List<UnionNoticePack>>(dataResp);
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// 展示窗口
    /// </summary>
    private void ShowUnionAnnouncementWnd()
    {
        // Only the first show creates the panel and its listener; a repeat show while it is open
        // just requests the history again.
        if (View == null) {
            View = Singleton<UIMgr>.Instance.PushUI<UnionAnnouncementWnd>("Prefabs/UI/Panel/Union/UnionAnnouncement Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        dataReq();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void AddEvent()
    {
        if (View) {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveEvent()
    {
        if (View) {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// 关闭前点击事件
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }


    /// <summary>
    /// 请求历史公告
    /// </summary>
    private void dataReq()
    {
        BaseProxy<UnionProxy>.Instance.SendHistoryAnnounceReq();
    }

    /// <summary>
    /// 返回历史公告
    /// </summary>
    /// <param name="announcement"></param>
    private void dataResp(List<UnionNoticePack> announcement)
    {
        // A reply that arrives after the window closed, or that holds a null list, is dropped and
        // the stored announcements are left unchanged.
        if (View && announcement != null) {
            Singleton<UnionDataMgr>.Instance.UnionAnnouncePack = announcement;
            View.Refresh(announcement.Count);
        }
    }

}
