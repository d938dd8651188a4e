/**
 * @Description： 联盟主界面
 */
using PureMVC.Interfaces;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// 视图中介类
/// </summary>
public class UnionMainMediator : BaseMediator<UnionMainMediator, UnionMainWindow>
{
    public UnionMainMediator() : base(null)
    { }

    /// <summary>
    /// Only the names returned here reach HandleNotification, so a new case in the switch below
    /// also needs its name added to this list.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();

        notificationInterests.Add("show_union_main_wnd"); // 联盟主界面

        notificationInterests.Add("update_union_main_view_resp"); // 更新view
        notificationInterests.Add("net_info_change_push");        // 状态改变刷新联盟

        notificationInterests.Add("update_union_help_item");

        notificationInterests.Add("LEAVE_UNION");

        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        // Each name is mapped to one handler; the generic Receive calls pass the notification body
        // as a UnionInfo, and the other cases call a handler that takes no argument.
        switch (notification.Name)
        {
            case "show_union_main_wnd":
                notification.Receive<UnionInfo>(HandleShowUnionMainWnd);
                break;
            case "update_union_main_view_resp":
                notification.Receive<UnionInfo>(HandleUpdateUnionMainView);
                break;
            case "net_info_change_push":
                notification.Receive(HandleUpdateUnionMainViewPush);
                break;
            case "update_union_help_item": 
                notification.Receive(UpdateHelpNum);
                break;
            case "LEAVE_UNION":
                notification.Receive(LevelUnion);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The localized toast is shown on every LEAVE_UNION, but ShowMainWindow is sent only while the
    /// union main window is open, so leaving the union from another screen does not switch screens.
    /// </summary>
    void LevelUnion()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Leave_Alliance_Tips"));
        if (View != null)
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
        }
    }

    void UpdateHelpNum()
    {
        // The help count is redrawn only while the window is open; with no window the notification
        // has no effect.
        if (View)
        {
            View.UpdateUnionHelpNum();
        }
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    void AddEvent()
    {
        // Each key is an event the window raises, and every AddListener here has a matching
        // RemoveListener in RemoveEvent with the same key and handler; a listener added here
        // without its removal there would stay attached to a closed window.
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("notice_wnd", OpenNoticeWnd);        // 联盟公告弹窗
            View.AddListener("gift_wnd", OpenUnionGiftWnd);       // 联盟礼物弹窗
            View.AddListener("help_wnd", OpenUnionHelpWnd);       // 联盟帮助弹窗
            View.AddListener("war_wnd", OpenUnionWarWnd);         // 联盟战争弹窗
            View.AddListener("manor_wnd", OpenUnionManorWnd);     // 联盟领地弹窗
            View.AddListener("mail_wnd", OpenUnionMailWnd);       // 邮件
            View.AddListener("member_wnd", OpenUnionMemberWnd);   // 成员弹窗
            // The manage button raises an int grade, which OnManageBtn forwards unchanged as the
            // body of show_union_manage_wnd.
            View.AddListener<int>("manage_wnd", OnManageBtn);     // 审批弹窗
            View.AddListener("shop_wnd", OpenShopWnd);            // 商店ICON
            View.AddListener("contribution_wnd", OpendContributionWnd);//科技捐献
        }
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("notice_wnd", OpenNoticeWnd);
            View.RemoveListener("gift_wnd", OpenUnionGiftWnd);
            View.RemoveListener("help_wnd", OpenUnionHelpWnd);
            View.RemoveListener("war_wnd", OpenUnionWarWnd);
            View.RemoveListener("manor_wnd", OpenUnionManorWnd);
            View.RemoveListener("mail_wnd", OpenUnionMailWnd);
            View.RemoveListener("member_wnd", OpenUnionMemberWnd);
            View.RemoveListener<int>("manage_wnd", OnManageBtn);
            View.RemoveListener("shop_wnd", OpenShopWnd);
            View.RemoveListener("contribution_wnd", OpendContributionWnd);
        }
    }

    void OnPreClose()
    {
        // Listeners are removed before View is cleared because RemoveEvent does nothing once View
        // is null; after this, every handler that checks View does nothing until the window is
        // shown again.
        RemoveEvent();
        View = null;
    }

    void OpenUnionGiftWnd()
    {
        AppFacade.Instance.SendNotification("show_union_gift_window");
    }

    public void OpenShopWnd()
    {
        AppFacade.Instance.SendNotification("show_union_shop_panel");
    }

    void OpenUnionHelpWnd()
    {
        AppFacade.Instance.SendNotification("show_union_help_wnd");
    }

    void OpenUnionWarWnd()
    {
        AppFacade.Instance.SendNotification("ShowMassWnd");
    }

    void OpendContributionWnd()
    {
        AppFacade.Instance.SendNotification("show_union_tech_tree_wnd");
    }

    void OpenUnionManorWnd()
    {
        AppFacade.Instance.SendNotification("ShowTerritoryWnd");
    }

    void OpenUnionMailWnd()
    {
        AppFacade.Instance.SendNotification("open_union_email_popup");
    }

    void OpenUnionMemberWnd()
    {
        // No notification is sent here: the member window is reached through a member-list request
        // to UnionProxy.
        BaseProxy<UnionProxy>.Instance.SendUnionMemberReq();
    }

    void OnManageBtn(int grade)
    {
        AppFacade.Instance.SendNotification("show_union_manage_wnd", grade);
    }

    void OpenNoticeWnd()
    {
        AppFacade.Instance.SendNotification("show_union_announcement_wnd");
    }

    void HandleShowUnionMainWnd(UnionInfo unionInfo)
    {
        // A window is created on every show notification and listeners are added to it, then the
        // same refresh path as an update response runs with the received info.
        View = Singleton<UIMgr>.Instance.ChangeUI<UnionMainWindow>("Prefabs/UI/Panel/Union/UnionMain Panel");
        AddEvent();

        HandleUpdateUnionMainView(unionInfo);
    }

    void HandleUpdateUnionMainView(UnionInfo unionInfo)
    {
        // When the window is closed, an update response is dropped and its info is not cached
        // either.
        if (View==null)
        {
            return;
        }
        if (unionInfo!=null)
        {
            // The info is cached before drawing so that HandleUpdateUnionMainViewPush, whose push
            // carries no UnionInfo, can redraw from it later.
            Singleton<UnionDataMgr>.Instance.BasicData.info = unionInfo;
            View.UpdateView(unionInfo);
        }
        else
        {
            Debuger.LogError("UnionInfo is null");
        }
    }

    /// <summary>
    /// 处理Push, 刷新界面, push无UnionInfo, 使用本地存储的UnionInfo
    /// </summary>
    public void HandleUpdateUnionMainViewPush()
    {
        if (View)
        {
            // Pushes redraw from the cached info, which only changes through
            // HandleUpdateUnionMainView.
            View.UpdateView(Singleton<UnionDataMgr>.Instance.BasicData.info);
        }
    }
}
