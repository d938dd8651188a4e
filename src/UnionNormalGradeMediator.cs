/*
 * Drives the window where a union member's normal grade is changed or leadership is transferred.
 * OpenWnd loads the per-grade caps for the union's level and records the chosen member. It then
 * grays or reveals each grade button, first from the viewer's own grade and then from
 * UpdateGrayView's cap checks. A button click goes through RevocationSpecialGrade, which sends the
 * request and stores the target in modificationGrade. The response handlers then run MinusNum
 * before AddNum, moving one count from the old grade to the new one, and the static
 * memberNormalGrade carries the member's current grade between these steps and across openings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using PureMVC.Interfaces;

public class UnionNormalGradeMediator : BaseMediator<UnionNormalGradeMediator, UnionNormalGradeWindow>
{   
    /// <summary>
    /// Static, so the value outlives the window. It is set from the member while it is 0 or the
    /// member changes, and MinusNum then sets it to the last requested grade.
    /// </summary>
    public static int memberNormalGrade = 0;
    /// <summary>
    /// Special grade of the selected member; when it is non-zero, RevocationSpecialGrade asks for
    /// confirmation before changing the grade.
    /// </summary>
    public int specialGrade;

    /// <summary>
    /// Id of the member chosen in OpenWnd. Every request this window sends targets it, and OpenWnd
    /// compares it with the next member to decide whether memberNormalGrade is refreshed.
    /// </summary>
    private int memberNormalGradeId;
    /// <summary>
    /// Grade last requested by a button. MinusNum copies it into memberNormalGrade and AddNum uses
    /// it to pick the count to raise; it stays unchanged if the confirmation box is cancelled.
    /// </summary>
    private int modificationGrade;

    public UnionNormalGradeMediator() : base(null)
    {
       
    }
    /// <summary>
    /// Three notifications: opening the window, the grade-change response and the leader-transfer
    /// response.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add("show_union_normal_grade_wnd");
        notifications.Add("modify_player_normal_grade_resp");
        notifications.Add("union_change_leader_resp");

        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_normal_grade_wnd":
                notification.Receive<UnionMemberInfo>(OpenWnd);
                break;

            case "modify_player_normal_grade_resp":
                notification.Receive(ModifyNormalGradeResp);
                break;

            case "union_change_leader_resp":
                notification.Receive(ChangeLeaderResp);
                break;

        }
    }
    private void OpenWnd(UnionMemberInfo member)
    {
        // A null member returns before any window is created.
        if (member == null)
        {
            return;
        }
        // Only the first open pushes the window and hooks the listeners; a reopen while the window
        // exists reuses it.
        if (View == null) 
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionNormalGradeWindow>("Prefabs/UI/Panel/Union/UnionNormalGrade Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            // Caps per grade come from the grade-number table row for the union's current level.
            var kvlist = TableDataMgr.GetTable<UnionGradeNumTable>().GetDataById(Singleton<UnionDataMgr>.Instance.BasicData.info.level).Num.Kv;

            for (int i = 0; i < kvlist.Count; i++)
            {
                // For R1 the row's BaseNum is registered instead of the Kv value, so R1's cap
                // ignores its Kv entry.
                if (kvlist[i].Key == (int)UnionRGrade.R1)
                {
                    Singleton<UnionDataMgr>.Instance.AddUnionGradeNum(kvlist[i].Key, TableDataMgr.GetTable<UnionGradeNumTable>().GetDataById(Singleton<UnionDataMgr>.Instance.BasicData.info.level).BaseNum);
                }
                else
                {
                    Singleton<UnionDataMgr>.Instance.AddUnionGradeNum(kvlist[i].Key, kvlist[i].Value);
                }
            }
            
            // When the static is already non-zero and this is the member of the earlier open, the
            // grade from that open is kept and this member's own grade is ignored; another member
            // takes its own grade.
            if (memberNormalGrade == 0 || memberNormalGradeId != member.id)
            {
                memberNormalGrade = member.normal_grade;
            }
            specialGrade = member.special_grade;
            memberNormalGradeId = member.id;
            // First pass, by the viewer's own grade. Above R4, all five buttons are revealed;
            // above R3, the transfer and deputy buttons are grayed; above R2, the elder button is
            // grayed too; above R1, every button is grayed. A viewer at R1 or lower matches no
            // branch, so the buttons keep their earlier state until UpdateGrayView runs.
            if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade > (int)UnionRGrade.R4)
            {
                View.RevealTransferLeaderView();
                View.RevealDeputyLaderView();
                View.RevealElderView();
                View.ReveaEliteView();
                View.ReveaMemberView();
            }
            else if(Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade > (int)UnionRGrade.R3)
            {
                View.GrayTransferLeaderView();
                View.GrayDeputyLeaderView();
                View.RevealElderView();
                View.ReveaEliteView();
                View.ReveaMemberView();
            }
            else if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade > (int)UnionRGrade.R2)
            {
                View.GrayTransferLeaderView();
                View.GrayDeputyLeaderView();
                View.GrayElderView();
                View.ReveaEliteView();
                View.ReveaMemberView();
            }
            else if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade > (int)UnionRGrade.R1)
            {
                View.GrayTransferLeaderView();
                View.GrayDeputyLeaderView();
                View.GrayElderView();
                View.GrayEliteView();
                View.GrayMemberView();
            }
            // Runs last so its cap checks override the deputy, elder, elite and member states set
            // above; the transfer-leader button keeps the state set here.
            UpdateGrayView();
        }
    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("transfer_leader", OnTransferLeader);
            View.AddListener("deputy_leader", OnDeputyLeader);
            View.AddListener("elder", OnElder);
            View.AddListener("elite", OnElite);
            View.AddListener("member", OnMember);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("transfer_leader", OnTransferLeader);
            View.RemoveListener("deputy_leader", OnDeputyLeader);
            View.RemoveListener("elder", OnElder);
            View.RemoveListener("elite", OnElite);
            View.RemoveListener("member", OnMember);
        }
    }
    private void OnPreClose()
    {
        // Dropping View makes the next OpenWnd push a fresh window and register the listeners
        // again.
        RemoveEvent();
        View = null;
    }
    private void OnTransferLeader()
    {
        // Each button maps to one grade, from R5 for transfer down to R1 for member.
        RevocationSpecialGrade((int)UnionRGrade.R5);
    }
    private void OnDeputyLeader()
    {
        RevocationSpecialGrade((int)UnionRGrade.R4);
    }
    private void OnElder()
    {
        RevocationSpecialGrade((int)UnionRGrade.R3);
    }
    private void OnElite()
    {
        RevocationSpecialGrade((int)UnionRGrade.R2);
    }
    private void OnMember()
    {
        RevocationSpecialGrade((int)UnionRGrade.R1);
    }
    private void ModifyNormalGradeResp()
    {
        Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("SuccessfullyAdjusted"));
        // The order matters: MinusNum replaces memberNormalGrade with modificationGrade, so
        // AddNum's R3, R2 and R1 checks on memberNormalGrade already see the new grade.
        MinusNum();
        AddNum();
    }
    private void ChangeLeaderResp()
    {
        Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("SuccessfulTransfer"));
        MinusNum();
        AddNum();
    }
    /// <summary>
    /// Lowers the count of the grade the member held. Example: a member at R3 moved to R2 lowers
    /// R3Num by one, then memberNormalGrade becomes R2. A grade outside R1 to R4 changes no count.
    /// </summary>
    private void MinusNum()
    {
        if (memberNormalGrade == (int)UnionRGrade.R4)
        {
            Singleton<UnionMemberDataCenter>.Instance.R4Num -= 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R3)
        {
            Singleton<UnionMemberDataCenter>.Instance.R3Num -= 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R2)
        {
            Singleton<UnionMemberDataCenter>.Instance.R2Num -= 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R1)
        {
            Singleton<UnionMemberDataCenter>.Instance.R1Num -= 1;
        }
        // Runs even when no count was lowered, so memberNormalGrade always ends as the requested
        // grade.
        memberNormalGrade = modificationGrade;
    }
    /// <summary>
    /// Raises the count of the new grade. For a leader transfer (R5), the window is popped, R1Num
    /// is raised and a notification announces the transfer.
    /// </summary>
    private void AddNum()
    {
        if (modificationGrade == (int)UnionRGrade.R5)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            Singleton<UnionMemberDataCenter>.Instance.R1Num += 1;
            AppFacade.Instance.SendNotification("update_initiative_transfer_leader");
        }
        else if (modificationGrade == (int)UnionRGrade.R4)
        {
            Singleton<UnionMemberDataCenter>.Instance.R4Num += 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R3)
        {
            Singleton<UnionMemberDataCenter>.Instance.R3Num += 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R2)
        {
            Singleton<UnionMemberDataCenter>.Instance.R2Num += 1;
        }
        else if (memberNormalGrade == (int)UnionRGrade.R1)
        {
            Singleton<UnionMemberDataCenter>.Instance.R1Num += 1;
        }
        // UpdateGrayView returns early when View is null.
        UpdateGrayView();
    }
    /// <summary>
    /// Re-checks the deputy, elder and elite buttons. Each is grayed when its count has reached the
    /// cap in UnionGradeNum, when the member already holds that grade, or when the viewer's own
    /// grade is not above it. Example: an R3 cap of 4 with R3Num at 4 grays the elder button even
    /// for a leader. The member button is grayed only when the member is already R1.
    /// </summary>
    private void UpdateGrayView()
    {
        if (View == null)
        {
            return;
        }
        View.UpdateLabel();

        // Reads the caps that OpenWnd registered for R4, R3 and R2 from the table's Kv list.
        if (Singleton<UnionMemberDataCenter>.Instance.R4Num >= Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R4] || memberNormalGrade == (int)UnionRGrade.R4 || Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade <= (int)UnionRGrade.R4)
        {
            View.GrayDeputyLeaderView();
        }
        else
        {
            View.RevealDeputyLaderView();
        }
        if (Singleton<UnionMemberDataCenter>.Instance.R3Num >= Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R3] || memberNormalGrade == (int)UnionRGrade.R3 || Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade <= (int)UnionRGrade.R3)
        {
            View.GrayElderView();
        }
        else
        {
            View.RevealElderView();
        }
        if (Singleton<UnionMemberDataCenter>.Instance.R2Num >= Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R2] || memberNormalGrade == (int)UnionRGrade.R2 || Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade <= (int)UnionRGrade.R2)
        {
            View.GrayEliteView();
        }
        else
        {
            View.ReveaEliteView();
        }
        if (memberNormalGrade == (int)UnionRGrade.R1)
        {
            View.GrayMemberView();
        }
        else
        {
            View.ReveaMemberView();
        }
    }
    /// <summary>
    /// With a special grade, the change waits for the player to confirm. On confirm, the special
    /// grade is revoked first, then the transfer or grade change is sent. Without a special grade,
    /// the request goes out at once.
    /// </summary>
    private void RevocationSpecialGrade(int targetGrade)
    {
        if (specialGrade != 0)
        {
            MsgBoxBase msgBox = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("WhetherDismissed"), MsgBoxType.MBBT_OKANDCANCEL);
            msgBox.OnConfirm(() =>
            {
                BaseProxy<UnionProxy>.Instance.SendRevocationSpecialGradeReq(memberNormalGradeId);
                if (targetGrade == (int)UnionRGrade.R5)
                {
                    BaseProxy<UnionProxy>.Instance.SendTransferLeaderReq(memberNormalGradeId);
                }
                else
                {
                    BaseProxy<UnionProxy>.Instance.SendModifyPlayerNormalGradeReq(memberNormalGradeId, targetGrade);
                }
                // Set inside the callback, so cancelling leaves modificationGrade at its earlier
                // value.
                modificationGrade = targetGrade;
            });
        }
        else
        {
            if (targetGrade == (int)UnionRGrade.R5)
            {
                BaseProxy<UnionProxy>.Instance.SendTransferLeaderReq(memberNormalGradeId);
            }
            else
            {
                BaseProxy<UnionProxy>.Instance.SendModifyPlayerNormalGradeReq(memberNormalGradeId, targetGrade);
            }
            modificationGrade = targetGrade;
        }
    }
}
