/*
 * Shows the union help panel and keeps it in step with the help data. Both the show request and
 * UPDATE_UNION_HELP_ITEM re-sort the member data center's help collection. The update path then
 * asks an open window to redraw its items. The "all_help" button sends a single request to help
 * every member.
 */
using System.Collections.Generic;

public class UnionHelpMeditor : BaseMediator<UnionHelpMeditor , UnionHelpWindow>
{
	public UnionHelpMeditor() : base(null) { }
		
	#region IMediator
	public override IList<string> ListNotificationInterests ()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_HELP_WND);
        eventLists.Add(SysNotifyMsg.UPDATE_UNION_HELP_ITEM);
		return eventLists;
	}
		
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		switch(notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_HELP_WND:
			notification.Receive(ShowUnionHelpWnd);
			break;
        //数据更新
        case SysNotifyMsg.UPDATE_UNION_HELP_ITEM:
             notification.Receive(UpdateItem);
            break;
		}
	}
	#endregion


	private void ShowUnionHelpWnd()
    {        
		// Pushed synchronously only when no panel is tracked. An open panel is kept, but the sort
		// below still runs.
		if(null == View)
		{
			View = Singleton<UIMgr>.Instance.PushUI<UnionHelpWindow>("Prefabs/UI/Panel/Union/UnionHelp Panel", UIMgr.Layer.UI);
			AddEvent();
		}
        // Sorted after the push, so the help collection is re-ordered every time the show
        // notification arrives.
        Singleton<UnionMemberDataCenter>.Instance.SortUnionHelpDic();
	}

	void AddEvent()
    {
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
			View.AddListener("all_help", OnAllHelpBtn);
		}
	}

	void RemoveEvent()
    {
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener("all_help", OnAllHelpBtn);
		}
	}

	void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}

	void OnAllHelpBtn()
	{
        BaseProxy<UnionProxy>.Instance.SendHelpAllMemberReq();
	}

	#region Data Handler
	void UpdateItem()
	{          
        Singleton<UnionMemberDataCenter>.Instance.SortUnionHelpDic();  
        // The data is sorted even with no window open, so a later open starts from sorted data.
        if(View)
        {
            View.UpdateItem(); 
        }
	}
	#endregion
}
