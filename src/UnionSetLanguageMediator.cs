/*
 * Opens the union language popup with the union's current lang value. OnCheckedLanguageResp shows
 * a success toast and pops the popup. Only the PreClose listener is registered, and nothing in
 * this class sends a language change.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class UnionSetLanguageMediator : BaseMediator<UnionSetLanguageMediator, UnionSetLanguagePopup>
{
	public UnionSetLanguageMediator() : base(null)
	{
		
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
		}
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
		}
	}

	private void OnPreClose()
	{
		RemoveEvent();
		// Dropping View here makes the next show notification push a new popup and register the
		// listener again.
		View = null;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"show_union_setlanguage_popup"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{ 
			case "show_union_setlanguage_popup":
				notification.Receive(OpenUnionSetLanguagePopup);
				break;
			default:
				break;
		}
	}

	private void OpenUnionSetLanguagePopup()
	{
		if (View == null)
		{
			View = UIMgr.Instance.PushUI<UnionSetLanguagePopup>("Prefabs/UI/Panel/Union/UnionSetLanguagePopup");
			AddEvent();
		}

		if (View)
			View.SetView(UnionDataMgr.Instance.BasicData.info.lang);
	}

	public void OnCheckedLanguageResp()
	{
		UIMgr.Instance.Toast(UIUtil.XLAT("UpdateLanguageSuccess"));
		ActiveColse();
	}

	/// <summary>
	/// If View is already null this does nothing and logs nothing.
	/// </summary>
	private void ActiveColse()
	{
		if (View)
		{
			UIMgr.Instance.PopUI(View);
		}
	}
}
