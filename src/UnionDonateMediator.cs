/*
 * Opens the donation popup for a tech id the same way as the display popup: store the id, check it
 * with the tech data manager, then load the window asynchronously. While the popup is open, the
 * recommend checkbox sends the current CtrlTechId with the new flag. The upgrade button asks the
 * tech data manager to upgrade that id and then pops the window. The public RefreshView redraws
 * the popup only while a window is open.
 */
using System.Collections.Generic;

public class UnionDonateMediator : BaseMediator<UnionDonateMediator, UnionDonatePopup>
{
	#region property
	public int CtrlTechId
    {
        private set;
        get;
    }
	#endregion

	public UnionDonateMediator() : base(null) { }

	#region IMediator
	public override IList<string> ListNotificationInterests()
	{
		List<string> eventLists = new List<string>();
		eventLists.Add(SysNotifyMsg.SHOW_UNION_DONATE_OP_POPUP);
		return eventLists;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		switch (notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_DONATE_OP_POPUP:
			notification.Receive<int>(OpenWindow);
			break;
		default:
			break;
		}
	}
	#endregion

	void OpenWindow(int techID)
	{
		// Set before the lookup, so a rejected id still overwrites the id used by later recommend
		// and upgrade clicks.
		CtrlTechId = techID;
		UnionTech info = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTech(CtrlTechId);

		if(info == null)
		{
			Debuger.LogError("techid  error----->" + CtrlTechId);
			return;
		}
            
		Singleton<UIMgr>.Instance.PushUIAsync<UnionDonatePopup>(
			"Prefabs/UI/Panel/Union/UnionDonate Popup",
			delegate( UnionDonatePopup a )
			{
				if (a != null)
				{
					View = a;
					AddEvent();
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
			View.AddListener("UpgradeBtnClick", OnUpgradeBtnClick);
			View.AddListener<bool>("RecommendBoxClick", OnRecommendBoxClick);
		}
	}

	void RemoveEvent()
	{
		if (View != null)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener("UpgradeBtnClick", OnUpgradeBtnClick);
			View.RemoveListener<bool>("RecommendBoxClick", OnRecommendBoxClick);
		}
	}

	void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}


	void OnRecommendBoxClick(bool v)
	{
		// Sent on every toggle with no confirmation, using the id from the last open request.
		UnionProxy.Instance.SendUnionTechRecommendReq(CtrlTechId, v);

	}

	public void OnUpgradeBtnClick()
    {  
        Singleton<UnionDataMgr>.Instance.TechDataMgr.SendUpgrade(CtrlTechId);
		// The upgrade request goes out first. The window is then popped only if View is still set.
		ActiveClose();
    }

	void ActiveClose()
	{
		if(View != null)
		{
			Singleton<UIMgr>.Instance.PopUI(View ,UIMgr.Layer.UI);
		}
	}

	#region 数据更新
	public void RefreshView()
	{
		if (View != null)
		{
			View.RefreshView();
        }
	}
	#endregion
}
