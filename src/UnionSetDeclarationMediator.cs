/*
 * Opens the union declaration popup filled with the current bugle text. When the save button
 * passes back new text, it sends an edit request. The popup's listeners exist only while it is
 * open: PreClose removes them and drops View. OnSaveBtnResp shows a success toast and pops the
 * popup; nothing in this class calls it.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using System;
using SoltaTo.PB;

public class UnionSetDeclarationMediator : BaseMediator<UnionSetDeclarationMediator, UnionSetDeclarationPopup>
{
	public UnionSetDeclarationMediator() : base(null)
	{
		
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
			View.AddListener<string>("secondBgSprite/saveButton", OnSaveBtn);
		}
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener<string>("secondBgSprite/saveButton", OnSaveBtn);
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
			"show_union_setdeclaration_popup"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{ 
			case "show_union_setdeclaration_popup":
				notification.Receive(OpenUnionSetDeclarationPopup);
				break;
			default:
				break;
		}
	}

	private void OpenUnionSetDeclarationPopup()
	{
		if (View == null)
		{
			View = UIMgr.Instance.PushUI<UnionSetDeclarationPopup>("Prefabs/UI/Panel/Union/UnionSetDeclarationPopup");
			AddEvent();
		}

		if(View)
			View.SetView(UnionDataMgr.Instance.BasicData.info.bugle);
	}

	public void OnSaveBtnResp()
	{
		UIMgr.Instance.Toast(UIUtil.XLAT("RevisionUnionDeclarationSuccess"));
		ActiveClose();
	}

	void OnSaveBtn(string newDeclaration)
	{
		// Surrounding whitespace is trimmed first. Text that trims to empty or is longer than 300
		// characters is dropped with no message.
		string temp = newDeclaration.Trim();
		if (temp == string.Empty || temp.Length > 300)
		{
			return;
		}
		UnionProxy.Instance.SendUnionAttrModifyReq(UnionAttrType.BUGLE, temp);
	}

	/// <summary>
	/// Pops the popup if it is still open; otherwise it only logs.
	/// </summary>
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
