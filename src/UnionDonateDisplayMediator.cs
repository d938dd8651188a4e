/*
 * Opens the donation display popup for the tech id carried by the show notification. The id is
 * kept in the public CtrlTechId, and the popup is pushed only when the tech data manager knows
 * that id. The window is assigned and its close listener attached only after the asynchronous load
 * returns a window. "PreClose" detaches the listener and clears View.
 */
using System.Collections.Generic;

public class UnionDonateDisplayMediator : BaseMediator<UnionDonateDisplayMediator,UnionDonateDisplayPopup>
{
	#region property
	public int CtrlTechId
    {
        private set;
        get;
    }
	#endregion

	public UnionDonateDisplayMediator() : base(null) { }

	#region IMediator
	public override IList<string> ListNotificationInterests()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_DONATE_DISPLAY_POPUP);
		return eventLists;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_DONATE_DISPLAY_POPUP:
			notification.Receive<int>(OpenWindow);
			break;
		default:
			break;
		}
	}
	#endregion

	void OpenWindow(int techID)
	{
		// Assigned before the lookup, so an unknown id still replaces the previous value even
		// though no window opens.
		CtrlTechId = techID;
		UnionTech info = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTech(CtrlTechId);

		if(info == null)
		{
			Debuger.LogError("techid  error----->" + CtrlTechId);
			return;
		}
            
		Singleton<UIMgr>.Instance.PushUIAsync<UnionDonateDisplayPopup>(
			"Prefabs/UI/Panel/Union/UnionDonateDisplay Popup",
			delegate( UnionDonateDisplayPopup a )
			{
				if (a != null)
				{
					View = a;
					AddEvent();
					// RefreshView takes no arguments. The window is drawn after View is set and
					// the listener is attached.
					a.RefreshView();
				}
			},
			UIMgr.Layer.UI
		);
	}

	void AddEvent()
	{
		if (View != null)
		{
			View.AddListener("PreClose", OnPreClose);
		}
	}

	void RemoveEvent()
	{
		if (View != null)
		{
			View.RemoveListener("PreClose", OnPreClose);
		}
	}

	void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}
}
