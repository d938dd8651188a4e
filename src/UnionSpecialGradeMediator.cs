/*
 * Runs the special-grade window, which appoints one union grade to a player or revokes it. The
 * selected grade, the chosen player and the mode come from UnionPermisssionDataCenter. On show,
 * WndInformation copies the grade's current holder into playerId. The window's modify event
 * becomes either a revoke request or an appoint request. Server replies arrive as notifications
 * that update the button, broadcast an item refresh or confirm the appointment.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

public class UnionSpecialGradeMediator : BaseMediator<UnionSpecialGradeMediator, UnionSpecialGradeWindow>
{
    /// <summary>
    /// The current holder of the selected grade, used as the target of a revoke; 0 means none.
    /// </summary>
    public int playerId = 0;

    public UnionSpecialGradeMediator() : base(null)
	{
	}

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "show_special_grade_wnd",
            "union_revocation_grade_resp",
            "union_appoin_grade_resp",
            "update_union_special_grade_btn"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_special_grade_wnd":
                notification.Receive(ShowUnionSpecialGradeWnd);
                break;
            case "union_revocation_grade_resp":
                notification.Receive(OnRevocationSpecialGradeResp);
                break;
            case "union_appoin_grade_resp":
                notification.Receive(OnAppointSpecialGradeResp);
                break;
            case "update_union_special_grade_btn":
                notification.Receive(GrayOrHighlight);
                break;
            default:
                break;
        }
    }

    private void ShowUnionSpecialGradeWnd()
    {
        if(View == null)
        {
			View = UIMgr.Instance.PushUI<UnionSpecialGradeWindow>("Prefabs/UI/Panel/Union/UnionSpecialGrade Panel");
            AddEvent();
        }

        WndInformation();
    }

    private void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose",OnPreClose);
            View.AddListener("modification_special_grade", ModificationSpecialGrade);
        }
    }

    private void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose",OnPreClose);
            View.RemoveListener("modification_special_grade", ModificationSpecialGrade);
        }
    }

    private void OnPreClose()
    {
        // The static row selection and the shared item list outlive this window, so they are reset
        // here for the next opening.
        UnionSpecialGradeItem.s_selectedRow = -1;
		UnionPermisssionDataCenter.Instance.specialGradeItem.Clear();
		// Members are requested again only when Is_member_update is set.
		if (UnionMemberDataCenter.Instance.Is_member_update)
        {
            UnionProxy.Instance.SendUnionMemberReq();
        }
        RemoveEvent();
        View = null;
    }

    private void ModificationSpecialGrade()
    {
		// An IsRevocation value of 1 revokes the grade from the current holder. Any other value
		// appoints SpecialGradePlayerId to SpecialGradeId. A zero id on either path sends nothing.
		if (UnionPermisssionDataCenter.Instance.IsRevocation == 1)
        {
            if(playerId != 0)
            {
				UnionProxy.Instance.SendRevocationSpecialGradeReq(playerId);
            }
        }
        else
        {
			if (UnionPermisssionDataCenter.Instance.SpecialGradePlayerId != 0)
            {
				UnionProxy.Instance.SendAppointSpecialGradeReq(UnionPermisssionDataCenter.Instance.SpecialGradeId, UnionPermisssionDataCenter.Instance.SpecialGradePlayerId);
            }
        }
    }

    private void OnRevocationSpecialGradeResp()
    {
        if(View)
        {
			// Clearing the chosen player after a revoke leaves nothing to appoint until a new
			// player is picked.
			UnionPermisssionDataCenter.Instance.SpecialGradePlayerId = 0;
			View.UpdateBtn(UnionPermisssionDataCenter.Instance.IsRevocation == 2);

			GlobalEventMgr.Instance.Broadcast("update_union_special_grade_item");
        }
    }

    private void OnAppointSpecialGradeResp()
    {
        if(View)
        {
            // A confirmed appointment shows a message box, then runs the window's back-button
            // handler.
            UIMgr.Instance.MsgBox(UIUtil.XLAT("SuccessfulAppointment"), MB.CONFIRM);
            View.OnBackBtnClick();
        }
    }

    private void WndInformation()
    {
		// A grade id outside these four leaves playerId at the value from the previous showing.
		if (UnionPermisssionDataCenter.Instance.SpecialGradeId == (int)UnionPerms.COMMANDER)
        {
            playerId = UnionPermisssionDataCenter.Instance.MArsPlayerId;
		}
		else if (UnionPermisssionDataCenter.Instance.SpecialGradeId == (int)UnionPerms.POINTPATROL) 
		{
			playerId = UnionPermisssionDataCenter.Instance.DiplomatisPlayerId;
		}
		else if (UnionPermisssionDataCenter.Instance.SpecialGradeId == (int)UnionPerms.HELPPATROL)
		{
			playerId = UnionPermisssionDataCenter.Instance.TutorPlayerId;
		}
		else if (UnionPermisssionDataCenter.Instance.SpecialGradeId == (int)UnionPerms.RECRUIT)
		{
			playerId = UnionPermisssionDataCenter.Instance.RecruitPlayerId;
		}
    }

    private void GrayOrHighlight()
    {
        if(View)
        {
			// The first argument is true exactly when no player is chosen; the label text is the
			// same in both cases.
			if (UnionPermisssionDataCenter.Instance.SpecialGradePlayerId == 0)
            {
                View.GrayOrHighlightBtn(true, UIUtil.XLAT("Appointment"));
            }
            else
            {
                View.GrayOrHighlightBtn(false, UIUtil.XLAT("Appointment"));
            }
        }
    }

}
