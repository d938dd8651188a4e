/*
 * Drives the union creation panel. It checks the full name and abbreviation while the player types
 * and again when editing finishes. It enables the create button only when both final checks have
 * passed. It sends create requests through UnionProxy. The typing events (full_name_change,
 * abbr_change) only trim, truncate or warn. The callback events (full_name_call_back,
 * abbr_call_back) set isName and isShortName and store the accepted strings. "commit" sends a
 * request with true as the first argument. A later CREATE_UNION_RESP checks gold and, after
 * confirmation, sends the same request with false, reusing the stored name, abbreviation and
 * description.
 */
using System.Collections.Generic;

public class UnionCreateMediator : BaseMediator<UnionCreateMediator,UnionCreateWindow>
{
	bool isName = false;
	bool isShortName = false;
	/// <summary>
	/// Never assigned in this class, so every create request sends 0 as the language.
	/// </summary>
	int lang = 0;
	string strName;
	string strShorName;
	string strDesc;

	public UnionCreateMediator() : base(null) { }

	void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", OnPreClose);
			View.AddListener<string>("full_name_change", OnFullNameChange);
			View.AddListener<string>("full_name_call_back", OnFullNameCallBack);
			View.AddListener<string>("abbr_change", OnAbbrChange);
			View.AddListener<string>("abbr_call_back", OnAbbrCallBack);
			View.AddListener<string>("announcement_change", OnAnnouncementChange);
			View.AddListener<string>("commit", OnCommit);
		}
	}

	void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", OnPreClose);
			View.RemoveListener<string>("full_name_change", OnFullNameChange);
			View.RemoveListener<string>("full_name_call_back", OnFullNameCallBack);
			View.RemoveListener<string>("abbr_change", OnAbbrChange);
			View.RemoveListener<string>("abbr_call_back", OnAbbrCallBack);
			View.RemoveListener<string>("announcement_change", OnAnnouncementChange);
			View.RemoveListener<string>("commit", OnCommit);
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
		eventLists.Add(SysNotifyMsg.SHOW_UNION_CREATE_WINDOW);
		eventLists.Add(SysNotifyMsg.CREATE_UNION_RESP);
		return eventLists;
	}
		
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		switch(notification.Name)
		{
		case SysNotifyMsg.SHOW_UNION_CREATE_WINDOW:
			notification.Receive(HandleShowUnionCreateWnd);
			break;
		case SysNotifyMsg.CREATE_UNION_RESP:
			notification.Receive(HandleCreateUnionResp);
			break;
		}
	}
	#endregion

	private void HandleShowUnionCreateWnd()
    {
		if(null == View)
		{
			View = Singleton<UIMgr>.Instance.PushUI<UnionCreateWindow>("Prefabs/UI/Panel/Union/UnionCreate Panel", UIMgr.Layer.UI);

			AddEvent();
		}
	}
		
	public void HandleCreateUnionResp()
    {		
		// Compares the player's gold with the creation cost. For example, 300 gold against a cost
		// of 500 shows the shortage toast and sends nothing.
		if (UnionProxy.Instance.GetCurGold() < UnionProxy.Instance.GetCurConsumeGold())
		{
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ShortageOfGold"));
		}
		else
		{
			var handler = Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("ConfirmConsumption"), UnionProxy.Instance.GetCurConsumeGold()), EMessageBoxButton.OKCancel);
			handler.OnConfirm(delegate{
				// The stored strings from the earlier commit are reused here, so the confirmed
				// request matches the one sent on commit.
				UnionProxy.Instance.SendCreateUnionReq(false, lang, strName, strShorName, strDesc);
			});

		}
	}

	void OnFullNameChange(string strFullName)
	{
		if (View)
		{
			// The check uses the trimmed length, but the cut is taken from the raw input. For
			// example, "  ABCDEFGHIJKL" (14 characters, 12 after trimming) is cut to "
			// ABCDEFGHIJ". A name of exactly 12 characters also triggers the toast.
			if (strFullName.Trim().Length >= 12)
			{
				Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("GuildNameExceeds"));
				View.UpdateNameView(strFullName.Substring(0, 12));
			}
		}
	}

	void OnFullNameCallBack(string strFullName)
	{
		if (View)
		{
			string f_strFullName = strFullName.Trim();
			View.UpdateNameView(f_strFullName);
			// Reset before validating, so a name that fails now disables the create button even if
			// an earlier name passed.
			isName = false;
			if (!MinNameValidate(f_strFullName))
			{
				//提示至少3个
				Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("GuildNameLess"));
			}
			else
			{
				isName = true;
				strName = f_strFullName;
			}

			DetectToChangeButtonState();
		}
	}

	void OnAbbrChange(string strAbbrName)
	{
		if (View)
		{
			string strTempAbbr = strAbbrName.Trim();
			// Leading or trailing spaces make the lengths differ. The field is replaced by the
			// trimmed text, which arrives as the next change event and is validated then.
			if (strTempAbbr.Length != strAbbrName.Length)
			{
				Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AbbreviationInput"));
				View.UpdateShortNameView(strTempAbbr);
			}
			else
			{
				// The pattern needs at least one letter or digit, so clearing the field to empty
				// also fails and shows the toast.
				if(!ShortNameValidate(strTempAbbr))
				{
					Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AbbreviationInput"));
					View.UpdateShortNameView(string.Empty);
				}
				else
				{
					// Cut to the first 3 characters. For example, "ABCD" becomes "ABC".
					if(strAbbrName.Length > 3)
					{
						Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AbbreviationComposition"));
						View.UpdateShortNameView(strAbbrName.Substring(0, 3));
					}
				}
			}
		}
	}

	void OnAbbrCallBack(string strAbbrName)
	{
		// Reset first so a failed abbreviation turns the create button off. The check below tests
		// length only, exactly 3.
		isShortName = false;
		if (!MinShortNameNum(strAbbrName))
		{
			Singleton<UIMgr>.Instance.Toast( UIUtil.XLAT("AbbreviationComposition"));
		}
		else
		{
			isShortName = true;
			strShorName = strAbbrName;
		}

		DetectToChangeButtonState();
	}

	void OnAnnouncementChange(string strAnnouncementChange)
	{
		if (strAnnouncementChange.Length >= 300)
		{
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("CharacterLlimit"));
		}
	}

	void OnCommit(string desc)
	{
		strDesc = desc;
		// Sends whatever strName and strShorName the callbacks last accepted. If a callback never
		// accepted a value, that field is still null.
		UnionProxy.Instance.SendCreateUnionReq(true, lang, strName, strShorName, strDesc);
	}

	private bool MinNameValidate(string strFullName)
	{
		if (strFullName.Length < 3)
		{
			return false;
		}
		return true;
	}

	private bool ShortNameValidate(string strAbbrName)
	{
		// A null abbreviation skips the pattern and counts as valid.
		if(strAbbrName != null)
		{
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[A-Za-z0-9]+$");

			return r.IsMatch(strAbbrName);
		}

		return true;
	}

	private bool MinShortNameNum(string strAbbrName)
	{
		if (strAbbrName.Length != 3)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The create button is enabled only while both the name and the abbreviation have passed their
	/// callback checks.
	/// </summary>
	private void DetectToChangeButtonState()
	{
		if (View)
		{
			//文字窗口处于打开状态
			if (isName && isShortName)
			{
				View.UpdateCreateBtn(true);
			}
			else
			{
				View.UpdateCreateBtn(false);
			}
		}
	}
}
