/*
 * Shows another union's information panel in two steps. SHOW_UNION_INFORMATION only records the
 * union id and sends a data request. The panel is pushed when UNION_INFORMATION_RESP arrives. The
 * response is cached in info, which drives the join button's label and gray state and the private
 * chat button. Private chat sends the boss name to the mail writer. Applying to join sends a
 * request and, for unions that need approval, shows the waiting state at once.
 */
using System.Collections.Generic;

public class UnionInformationMediator : BaseMediator<UnionInformationMediator, UnionInformationWindow>
{
	int union_id = 0;
	SoltaTo.PB.Proto.UnionInformation info = null;
	/// <summary>
	/// A one-element array that is reused. Each chat click overwrites slot 0 before the
	/// notification is sent.
	/// </summary>
	string[] playerName = new string[1];

	public UnionInformationMediator() : base(null) { }

	#region IMediator
	public override IList<string> ListNotificationInterests()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_INFORMATION);
		eventLists.Add(SysNotifyMsg.UNION_INFORMATION_RESP);
		return eventLists;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_INFORMATION:
			notification.Receive<int>(OpenWnd);
			break;
		case SysNotifyMsg.UNION_INFORMATION_RESP:
			notification.Receive<SoltaTo.PB.Proto.UnionInformation>(InformationResp);
			break;
		default:
			break;
		}
	}
	#endregion

    void OpenWnd(int unionID)
    {
		union_id = unionID;  
		BaseProxy<UnionProxy>.Instance.SendUnionInformationReq(union_id);  
	}

    void AddEvent()
    {
        if (View)
        {
			View.AddListener("PreClose", OnPreClose);
			View.AddListener("apply_for_join", OnApplyForJoin);
			View.AddListener("private_chat", OnPrivateChat);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener("apply_for_join", OnApplyForJoin);
			View.RemoveListener("private_chat", OnPrivateChat);
        }
    }

	void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}

    void OnPrivateChat()
    {
        if (info == null)
        {
            Debuger.LogError("OnPrivateChat info is null !");
            return;
        }
        playerName[0] = info.boss_name;
        AppFacade.Instance.SendNotification("ShowMailWriteWindow", playerName);
    }

    void OnApplyForJoin()
    {
        BaseProxy<UnionProxy>.Instance.SendApplyReq(union_id);
		// For unions that need approval, the label switches to code 3 and the button grays without
		// waiting for a reply. Otherwise the view is left unchanged.
		if(info.check_apply)
		{
			View.InitApplyForJoinLbl(3);
			View.GrayApplyForJoinBtn();
		}
    }

	#region Data Handler
    private void InformationResp(SoltaTo.PB.Proto.UnionInformation information)
    {
        if (View == null)
        {
            // A response with no window is used only if an open request recorded a union id. An
            // already open window is refreshed by any response.
            if (union_id != 0)
            {
				View = Singleton<UIMgr>.Instance.PushUI<UnionInformationWindow>("Prefabs/UI/Panel/Union/UnionInformation Panel", UIMgr.Layer.UI);

                AddEvent();
            }
            else
                return;
        }
        // Cached before the view is drawn, because UpdatePrivateChatBtn and the click handlers
        // read info rather than the argument.
        info = information;
        UpdatePrivateChatBtn();
		View.InitView(info.name, info.short_name, info.flag, info.lang, info.power, info.members, info.max_num, info.boss_name , info.bugle);
		ShowJudgeBtn(info);
	}
	#endregion

	/// <summary>
	/// Label codes used here: 2 means no approval is needed, 1 means approval is needed, and 3
	/// means already applied. The button grays when the requirement is unmet or the player's
	/// UnionID is non-zero. For example, check_apply true, is_requirement true, no union and
	/// is_apply false gives label 1 with the button left active. The no-approval branch does not
	/// consult is_apply.
	/// </summary>
	void ShowJudgeBtn(SoltaTo.PB.Proto.UnionInformation info)
	{
		//不需要審批
		if (info.check_apply == false)
		{
			View.InitApplyForJoinLbl(2);
			if(info.is_requirement == false || Singleton<UserDataMgr>.Instance.UnionID != 0)
			{
				View.GrayApplyForJoinBtn();
			}

		}
		else if (info.is_requirement == false || Singleton<UserDataMgr>.Instance.UnionID != 0)
		{
			View.InitApplyForJoinLbl(1);
			View.GrayApplyForJoinBtn();
		}
		//已經申請過 等待申請
		else if (info.is_apply)
		{
			View.InitApplyForJoinLbl(3);
			View.GrayApplyForJoinBtn();
		}
		else
		{
			View.InitApplyForJoinLbl(1);
		}
	}

	void UpdatePrivateChatBtn()
	{
		// Grays the chat button when the viewer is this union's boss.
		if (info.boss_id == Singleton<UserDataMgr>.Instance.UserID)
		{
			View.GrayPrivateChatBtn();
		}
	}

    public void OnApplyForResp()
    {}
}
