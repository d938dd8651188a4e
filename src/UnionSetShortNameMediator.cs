/*
 * Opens the union short-name popup filled with the current short_name. It sends a SHORTNAME change
 * once the submitted text passes a length check, and OnSaveBtnResp shows a success toast and pops
 * the popup. GetSetShortNameGold returns the cost stored under "ModifyGuildAbbreviation", or 0
 * when that Value does not parse as an int.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionSetShortNameMediator : BaseMediator<UnionSetShortNameMediator, UnionSetShortNamePopup>
{
	public UnionSetShortNameMediator() : base(null)
	{
		
	}

	public int GetSetShortNameGold()
	{
		int gold;

		var data = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("ModifyGuildAbbreviation");

		return int.TryParse(data.Value, out gold) ? gold : 0;
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
			View.AddListener<string>("bg/okBtn", OnOkBtn);
		}
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener<string>("bg/okBtn", OnOkBtn);
		}
	}

	private void OnPreClose()
	{
		RemoveEvent();
		// Dropping View lets the next show notification push a new popup and register the
		// listeners again.
		View = null;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"show_union_setshortname_popup"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{ 
			case "show_union_setshortname_popup":
				notification.Receive(OpenWindow);
				break;
			default:
				break;
		}
	}

	private void OpenWindow()
	{
		if (View == null)
		{
			View = UIMgr.Instance.PushUI<UnionSetShortNamePopup>("Prefabs/UI/Panel/Union/UnionSetShortNamePopup");
			AddEvent();
		}

		if (View)
			View.SetView(UnionDataMgr.Instance.BasicData.info.short_name);
	}

	public void OnSaveBtnResp()
	{
		UIMgr.Instance.Toast(UIUtil.XLAT("ModifyUnionAbbreviationSuccess"));
		ActiveClose();
	}


	private void OnOkBtn(string newShortName)
	{
		// Only 1 to 3 characters pass, and they are counted without trimming. "AB " is sent as it
		// is, and "ABCD" is dropped with no message.
		if (newShortName.Length > 3 || newShortName.Length == 0)
		{
			return;
		}

		UnionProxy.Instance.SendUnionAttrModifyReq(UnionAttrType.SHORTNAME, newShortName);
	}

	/// <summary>
	/// Pops the popup when it is still open; otherwise it only logs.
	/// </summary>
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
