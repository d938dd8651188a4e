/**
 * @Description： 成员界面
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// Shows the union member list, fills the officer slots and grade counters from a member response,
/// and keeps the sort order.
/// </summary>
public class UnionMemberMediator : BaseMediator<UnionMemberMediator, UnionMemberWindow>
{
    public UnionMemberMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();
        notificationInterests.Add("show_union_menmber_wnd");
        notificationInterests.Add("update_union_member_view_resp");
        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_menmber_wnd":
                notification.Receive<UnionMembersResp>(OpenWnd);
                break;
            case "update_union_member_view_resp":
                notification.Receive<UnionMembersResp>(OnMemberResp);
                break;
            default:
                break;
        }
    }

    void OpenWnd(UnionMembersResp resp)
    {
        // The window is pushed only on the first response; later show notifications redraw the
        // same window.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionMemberWindow>("Prefabs/UI/Panel/Union/UnionMember Panel");
            AddEvent();
        }

        // The officer button is set from the cached own grade before the response is applied, so
        // it is correct even when the response is dropped.
        UpdateOfficerBtn();
        OnMemberResp(resp);
    }

    void OnMemberResp(UnionMembersResp resp)
    {
        // Nothing is recorded when the window is closed or the response is null.
        if (View == null || resp == null) return;
        // Clearing this flag marks the member list as current; the member-set window requests a
        // new list on close only while the flag is set.
        Singleton<UnionMemberDataCenter>.Instance.Is_member_update = false;
        View.StartSpecialGradeView();
        // Special members fill the officer slots through MemberPost before the normal members are
        // stored.
        foreach (UnionMemberInfo sm in resp.special_member)
        {
            MemberPost(sm);
        }
        foreach (UnionMemberInfo nm in resp.normal_member)
        {
            // Each normal member raises the counter for its R grade; members with a grade outside
            // R1 to R4 are stored but not counted.
            if (nm.normal_grade == (int)UnionRGrade.R4)
            {
                Singleton<UnionMemberDataCenter>.Instance.R4Num++;
            }
            else if (nm.normal_grade == (int)UnionRGrade.R3)
            {
                Singleton<UnionMemberDataCenter>.Instance.R3Num++;
            }
            else if (nm.normal_grade == (int)UnionRGrade.R2)
            {
                Singleton<UnionMemberDataCenter>.Instance.R2Num++;
            }
            else if (nm.normal_grade == (int)UnionRGrade.R1)
            {
                Singleton<UnionMemberDataCenter>.Instance.R1Num++;
            }
            Singleton<UnionMemberDataCenter>.Instance.AddDictionary(nm.id, nm);
        }
        // The sort follows the online toggle's current state: true sorts with mode 1 and false
        // with mode 2.
        UpdateSort(View.GetOnLineSprEnable());
        if (View != null)
        {
            View.Refresh(Singleton<UnionMemberDataCenter>.Instance.DicCount());

            // Only a member whose own grade is R5 gets the officer button enabled; every other
            // grade gets it disabled.
            if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade == (int)UnionRGrade.R5)
            {
                View.UpdateOfficerBtn(true);
            }
            else
            {
                View.UpdateOfficerBtn(false);
            }
        }
        UpdateOfficerBtn();
    }

    /// <summary>
    /// An index of 0 adds the member, and any other index removes it by id; the list is then sorted
    /// with mode 1 and redrawn with the new count.
    /// </summary>
    void OnUpdateMemberResp(int index, object body)
    {
        UnionMemberInfo memberInfo = (body as UnionMemberInfo);
        if (index == 0)
        {
            Singleton<UnionMemberDataCenter>.Instance.AddDictionary(memberInfo.id, memberInfo);
        }
        else
        {
            Singleton<UnionMemberDataCenter>.Instance.RemoveDictionary(memberInfo.id);
        }
        Singleton<UnionMemberDataCenter>.Instance.PositionSort(1);
        if (View != null)
        {
            View.RefreshCur(Singleton<UnionMemberDataCenter>.Instance.DicCount());
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            // The officer slot raises the index of its special grade.
            View.AddListener<int>("show_officer_wnd", ShowOfficerWnd);
            View.AddListener<bool>("input_member_sort", UpdateSort);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<int>("show_officer_wnd", ShowOfficerWnd);
            View.RemoveListener<bool>("input_member_sort", UpdateSort);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void ShowOfficerWnd(int index)
    {
        // The selected grade and its player id are updated before the notification is sent, so the
        // special-grade window opens with the current slot.
        Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId = index;
        Singleton<UnionPermisssionDataCenter>.Instance.UpdateSpecialGradePlayerId();
        AppFacade.Instance.SendNotification("show_special_grade_wnd");
    }

    /// <summary>
    /// Sets the list order in the data center: true selects mode 1 and false selects mode 2.
    /// </summary>
    void UpdateSort(bool sortBool)
    {
        if (sortBool)
        {
            Singleton<UnionMemberDataCenter>.Instance.PositionSort(1);
        }
        else
        {
            Singleton<UnionMemberDataCenter>.Instance.PositionSort(2);
        }
    }

    /// <summary>
    /// Maps a special grade to one of four officer slots, storing that player's id and showing
    /// their name there; a grade that matches none of the four leaves every slot unchanged.
    /// </summary>
    void MemberPost(UnionMemberInfo member)
    {
        if (View == null || member==null)
        {
            return;
        }
        if (ECustomerMember.mars == (ECustomerMember)member.special_grade)
        {
            Singleton<UnionPermisssionDataCenter>.Instance.MArsPlayerId = member.id;
            View.UpdateMarsView(member.name);
        }
        else if (ECustomerMember.diplomatis == (ECustomerMember)member.special_grade)
        {
            Singleton<UnionPermisssionDataCenter>.Instance.DiplomatisPlayerId = member.id;
            View.UpdateDiplomatisView(member.name);
        }
        else if (ECustomerMember.tutor == (ECustomerMember)member.special_grade)
        {
            Singleton<UnionPermisssionDataCenter>.Instance.TutorPlayerId = member.id;
            View.UpdateTutorView(member.name);
        }
        else if (ECustomerMember.recruit == (ECustomerMember)member.special_grade)
        {
            Singleton<UnionPermisssionDataCenter>.Instance.RecruitPlayerId = member.id;
            View.UpdateRecruitView(member.name);
        }
    }

    void UpdateOfficerBtn()
    {
        if (View)
        {
            if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade == (int)UnionRGrade.R5)
            {
                View.UpdateOfficerBtn(true);
            }
            else
            {
                View.UpdateOfficerBtn(false);
            }
        }
    }
}
