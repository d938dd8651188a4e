/*
 * Opens the union email popup on OPEN_UNION_EMAIL_POPUP, which carries no payload. The mediator
 * tracks the window only to detach its close listener: on "PreClose" the listener is removed and
 * View is cleared.
 */
using System.Collections.Generic;

public class UnionEmailMediator : BaseMediator<UnionEmailMediator,UnionEmailPopup>
{
	public UnionEmailMediator() : base(null) { }

	void AddEvent()
	{
		if(View)
		{
			View.AddListener("PreClose", OnPreClose);
		}
	}

	void RemoveEvent()
	{
		if(View)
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
	public override IList<string> ListNotificationInterests()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.OPEN_UNION_EMAIL_POPUP);
		return eventLists;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name)
		{
		case SysNotifyMsg.OPEN_UNION_EMAIL_POPUP:
			notification.Receive(OpenWnd);
			break;
		default:
			break;
		}
	}
	#endregion

	void OpenWnd()
    {
		Singleton<UIMgr>.Instance.PushUIAsync<UnionEmailPopup>(
				"Prefabs/UI/Panel/Union/Email/UnionEmail popup"
				,delegate(UnionEmailPopup a)
				{
					if(a != null)
					{
						// View is assigned only when the asynchronous load returns a window, so a
						// failed load leaves View unchanged.
						View = a;
						AddEvent();
					}
				}
				, UIMgr.Layer.UI);
	}
}
