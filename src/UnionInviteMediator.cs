/*
 * Holds the union invitations the player has received in a LoopDataHolder and opens the invite
 * panel that lists them. NET_INVITELIST_PUSH replaces the whole list with one UnionItemVo per
 * pushed union, whether or not the panel is open. An open panel is then refreshed with the new
 * count, and opening the panel later uses whatever list is current. The ILDobj methods forward to
 * the holder so rows can read and select entries. The accept and refuse methods send the reply for
 * a union id.
 */
using System.Collections.Generic;

public class UnionInviteMediator : BaseMediator<UnionInviteMediator,UnionInviteWindow>,ILDobj<UnionItemVo>
{
	public int curPage = 0;

	LoopDataHolder<UnionItemVo> _ldh = new LoopDataHolder<UnionItemVo>();
	public LoopDataHolder<UnionItemVo> Ldh
	{
		get
		{
			return _ldh;
		}
		set
		{
			_ldh = value;
		}
	}

	public UnionInviteMediator() : base(null) { }
		
		void AddEvent()
		{
			if (View)
			{
				View.AddListener("PreClose", OnPreClose);
			}
		}

		void RemoveEvent()
		{
			if (View)
			{
				View.RemoveListener("PreClose", OnPreClose);
			}
		}

		void OnPreClose()
		{
			RemoveEvent();
			View = null;
		}

	#region IMediator
	public override IList<string> ListNotificationInterests ()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_INVITE_WND);
		eventLists.Add(SysNotifyMsg.NET_INVITELIST_PUSH);
		return eventLists;
	}
		
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		switch(notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_INVITE_WND:
			notification.Receive(OpenWindow);
			break;
		case SysNotifyMsg.NET_INVITELIST_PUSH:
			notification.Receive<SoltaTo.PB.Proto.PushInviteList>(RefreshWindow);
			break;
		}
	}
	#endregion


	void OpenWindow()
    {
		if(null == View)
		{
			View = Singleton<UIMgr>.Instance.PushUI<UnionInviteWindow>("Prefabs/UI/Panel/Union/UnionInvite Panel", UIMgr.Layer.UI);

			AddEvent();
		}

		// Checked again because the synchronous push may not return a window. The row count comes
		// from the current list.
		if(View != null)
		{
			View.RefreshWindow(GetData().Count);
		}
	}

	//列表
	private void RefreshWindow(SoltaTo.PB.Proto.PushInviteList push)
    {
		if (push == null)
			return;

		List<UnionItemVo> list = new List<UnionItemVo>();
		// Every pushed entry becomes a row with showType 2. The condition flag and the waiting
		// flag are copied from the push.
		push.unions.ForEach((x) => 
			{
				UnionItemVo vo = new UnionItemVo();
				vo.unionInfo = x.unions;
				vo.showType = 2;
				vo.hasCondition = x.has_condition;
				vo.bWaite = x.wait_check;
				list.Add(vo);
			});
		
		// Replaces all previous invitations. A push with no unions empties the list, and only a
		// null push leaves it unchanged.
		SetData(list);

		if(View)
			View.RefreshWindow(GetData().Count);
	}


	//收到邀请 同意按钮
	public void OnRecvBtn(int unionID , bool isAgree)
	{
		// The answer is the isAgree the caller passes, not fixed by this method.
		BaseProxy<UnionProxy>.Instance.SendReplyInvitationReq(unionID, isAgree);
	}

	//收到邀请 拒绝按钮
	public void OnRefuseBtn(int unionID , bool isAgree)
	{
		// Same request as the accept method. The caller's isAgree, not the method chosen, decides
		// the reply.
		BaseProxy<UnionProxy>.Instance.SendReplyInvitationReq(unionID, isAgree);
	}

	#region ILDobj 接口函数
	public void SetData(List<UnionItemVo> list)
	{
		Ldh.SetData(list);
	}

	public UnionItemVo GetDataByIndex(int index)
	{
		return Ldh.GetDataByIndex(index);
	}

	public List<UnionItemVo> GetData()
	{
		return Ldh.GetData();
	}


	public void Clear()
	{
		Ldh.Clear();
	}
	public void SetSelected(int index, bool isSelected)
	{
		Ldh.SetSelected(index, isSelected);
	}

	public void SetSelected(bool select)
	{
		Ldh.SetSelected(select);
	}
	#endregion
}
