/*
 * Runs the action panel for one union member: a show notification carrying a UnionMemberInfo
 * pushes the window once, stores that member, and either enables or grays the grade-change and
 * kick-out actions. Every button handler reads the stored member to open the lord details, the
 * normal-grade window or the mail writer, or to send an invite-to-base or kick-out request. A
 * kick-out response shows a confirm box and pops the window, while a leader-transfer update grays
 * both permission actions. Closing resets the normal-grade mediator's static grade and, while the
 * member update flag is set, requests a new member list before the listeners are removed.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class UnionMemberSetMediator : BaseMediator<UnionMemberSetMediator, UnionMemberSetWindow>
{
    /// <summary>
    /// Set on each show notification; the button handlers read it and expect a show to have come
    /// first.
    /// </summary>
    UnionMemberInfo member;
    /// <summary>
    /// A single-slot array is reused as the mail window's notification body; slot 0 is overwritten
    /// with the member's name on each click.
    /// </summary>
    string[] playerName = new string[1];
    public UnionMemberSetMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();
        notificationInterests.Add("show_set_union_member_wnd");
        notificationInterests.Add("update_initiative_transfer_leader");
        notificationInterests.Add("union_kick_out_member_resp");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_set_union_member_wnd":
                notification.Receive<UnionMemberInfo>(HandleShowSetUnionMemberWnd);
                break;
            case "update_initiative_transfer_leader":
                notification.Receive(UpdateTransferLeaderView);
                break;
            case "union_kick_out_member_resp":
                notification.Receive(UnionKickOutMember);
                break;
            default:
                break;
        }
    }

    void HandleShowSetUnionMemberWnd(UnionMemberInfo memberInfo)
    {
        // A null member is dropped before any window is created.
        if (memberInfo == null)
            return;
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionMemberSetWindow>("Prefabs/UI/Panel/Union/UnionMemberSet Panel");
            AddEvent();
        }
        if (View)
        {
            member = memberInfo;
            // The grade action is enabled only when the own grade is strictly higher than the
            // target's and CheckPerms(113) passes; for example, grade 4 against grade 3 goes on to
            // the permission check, while equal grades always gray it.
            if ((Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade >
                memberInfo.normal_grade) &&
                Singleton<UnionMemberDataCenter>.Instance.CheckPerms(113))
            {
                View.RevealNormalPermissionView();
            }
            else
            {
                View.GrayNormalPermissionView();
            }
            // Kick-out follows the same rule with CheckPerms(128), so either action can be enabled
            // while the other is grayed.
            if ((Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade >
                memberInfo.normal_grade) &&
                Singleton<UnionMemberDataCenter>.Instance.CheckPerms(128))
            {
                View.RevealKickedOutUnionView();
            }
            else
            {
                View.GrayKickedOutUnionView();
            }
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("player_message", OnPlayerMsgBtn);
            View.AddListener("normal_permission", OnNormalPermissionBtn);
            View.AddListener("send_mail", OnSendMailBtn);
            View.AddListener("kicked_out_union", OnKickedOutUnionBtn);
            View.AddListener("invite_to_base", OnInviteToBaseBtn);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("player_message", OnPlayerMsgBtn);
            View.RemoveListener("normal_permission", OnNormalPermissionBtn);
            View.RemoveListener("send_mail", OnSendMailBtn);
            View.RemoveListener("kicked_out_union", OnKickedOutUnionBtn);
            View.RemoveListener("invite_to_base", OnInviteToBaseBtn);
        }
    }

    void OnPreClose()
    {
        // The normal-grade mediator's static grade is reset here, and the member list is requested
        // again only when the update flag is set, so it is refreshed once on close rather than
        // after each change.
        UnionNormalGradeMediator.memberNormalGrade = 0;
        if (Singleton<UnionMemberDataCenter>.Instance.Is_member_update)
        {
            BaseProxy<UnionProxy>.Instance.SendUnionMemberReq();
        }
        RemoveEvent();
        View = null;
    }

    void OnPlayerMsgBtn()
    {
        int playerId = member.id;
        // The same id opens the own lord window or the other-player window, depending on IsSelf.
        bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(playerId);
        if (isSelf)
        {
            AppFacade.Instance.SendNotification("show_lord_detail_win", playerId);
        }
        else
        {
            AppFacade.Instance.SendNotification("show_other_lord_detail_win", playerId);
        }
    }

    void OnNormalPermissionBtn()
    {
        AppFacade.Instance.SendNotification("show_union_normal_grade_wnd", member);
    }

    void OnSendMailBtn()
    {
        playerName[0] = member.name;
        AppFacade.Instance.SendNotification("ShowMailWriteWindow", playerName);
    }

    void OnInviteToBaseBtn()
    {
        int playerId = member.id;
        // The invite is sent only for a member whose login_state is true; offline members get a
        // localized toast and no request.
        if (member.login_state)
        {
            BaseProxy<UnionProxy>.Instance.SendInviteTransToBaseReq(playerId);
        }
        else
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Union_invite_error1"));
        }
    }

    void OnKickedOutUnionBtn()
    {
        BaseProxy<UnionProxy>.Instance.SendUnionKickOutMemberReq(member.id);
    }

    void UnionKickOutMember()
    {
        // The confirm box is shown before the window is popped, and it has no callback.
        Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("OutOfSuccess"), MB.CONFIRM, string.Empty,string.Empty);
        Singleton<UIMgr>.Instance.PopUI(View);
    }

    void UpdateTransferLeaderView()
    {
        // After a leadership transfer both actions are grayed, whatever the permission checks
        // decided when the window opened.
        if (View)
        {
            View.GrayNormalPermissionView();
            View.GrayKickedOutUnionView();
        }
    }
}
