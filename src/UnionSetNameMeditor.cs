/*
 * Opens the union rename popup filled with the current name. It checks the length of the submitted
 * name and sends a NAME change. OnOkBtnResp shows a success toast and pops the popup.
 * GetSetNameGold returns the configured rename cost.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB;
using SoltaTo.PB.Table;


public class UnionSetNameMeditor : BaseMediator<UnionSetNameMeditor, UnionSetNamePopup>
{
	public UnionSetNameMeditor() : base(null)
	{
		
	}

	/// <summary>
	/// Reads the "ModifyGuildName" row of ArgsTable and parses its Value. "500" gives 500, and text
	/// that is not a whole number gives 0.
	/// </summary>
	public int GetSetNameGold()
	{
		int gold;

		var data = TableDataMgr.GetTable<SoltaTo.PB.Table.ArgsTable>().GetDataByName("ModifyGuildName");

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
		View = null;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"show_union_setname_popup"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{ 
			case "show_union_setname_popup":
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
			View = UIMgr.Instance.PushUI<UnionSetNamePopup>("Prefabs/UI/Panel/Union/UnionSetNamePopup");
			AddEvent();
		}

		if (View)
			View.SetView(UnionDataMgr.Instance.BasicData.info.name);
	}

	public void OnOkBtnResp()
	{
		UIMgr.Instance.Toast(UIUtil.XLAT("ModifyUnionNameSuccess"));
		ActiveClose();
	}

	void OnOkBtn(string newName)
	{
		// Length is checked after trimming. "  ab  " becomes "ab", which has two characters and is
		// dropped; 3 to 12 characters pass.
		var temp = newName.Trim();
		if (temp.Length < 3 || temp.Length > 12)
		{
			return;
		}

		UnionProxy.Instance.SendUnionAttrModifyReq(SoltaTo.PB.Proto.UnionAttrType.NAME, temp);
	}

	private void ActiveClose()
	{
		if (View != null)
		{
			UIMgr.Instance.PopUI(View);
		}
		else
		{
			Debuger.LogError("view not exist??");
		}
	}
}
