/*
 * Opens the union flag popup. When the popup confirms a choice, it sends a FLAG attribute change,
 * and OnOkBtnResp shows a success toast and pops the popup. Listeners are added with a new popup
 * and removed on PreClose, which also drops View.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class UnionSetFlagMediator : BaseMediator<UnionSetFlagMediator, UnionSetFlagPopup>
{
	public UnionSetFlagMediator() : base(null)
	{
		
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
			View.AddListener<string>("OnConfirm", OnConfirm);
		}
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener<string>("OnConfirm", OnConfirm);
		}
	}

	private void OnPreClose()
	{
		RemoveEvent();
		View = null;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"show_union_setflag_popup"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{ 
			case "show_union_setflag_popup":
				notification.Receive(OpenWindow);
				break;
			default:
				break;
		}
	}


	/// <summary>
	/// Unlike the other setting popups, nothing is passed to this popup after it is pushed.
	/// </summary>
	private void OpenWindow()
	{
		if (View == null)
		{
			View = UIMgr.Instance.PushUI<UnionSetFlagPopup>("Prefabs/UI/Panel/Union/UnionSetFlagPopup");
			AddEvent();
		}
	}

	public void OnOkBtnResp()
	{
		UIMgr.Instance.Toast(UIUtil.XLAT("ModifyFlagSuccess"));
		ActiveClose();
	}

	private void OnConfirm(string flagName)
	{
		// Only the last two characters of the chosen name are sent, so "Flag_07" becomes "07".
		var iconName = flagName.Substring(flagName.Length - 2, 2);
		UnionProxy.Instance.SendUnionAttrModifyReq(UnionAttrType.FLAG, iconName);
	}

	private void ActiveClose()
	{
		if (View)
		{
			UIMgr.Instance.PopUI(View);
		}
		else
		{
			Debuger.LogError("view not exist??");
		}
	}
}
