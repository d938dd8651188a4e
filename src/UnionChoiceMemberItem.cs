/// <summary>
/// A list row for a pending membership applicant. It reuses the invite-player row's fields but
/// reads its data from the approve-member mediator's list holder. It swaps the single invite button
/// for accept and refuse buttons. Each button first asks for confirmation in an OK/Cancel message
/// box, and only on OK passes the row's Index and a true or false decision to HandlePlayerApply.
/// Clicking the row itself opens the lord detail window, choosing the self or the other-player
/// notification by comparing the row's id with the current user.
/// </summary>
public class UnionChoiceMemberItem : UnionInvitePlayerItem
{
	const string receiveBtn = "receiveBtn";
	const string refuseBtn = "refuseBtn";

	protected override LoopDataHolder<UnionInvitePlayerItemVo> LDH
	{
		get { return BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>.Instance.Ldh; }
	}

	protected override void OnInit ()
	{
		// Only these child names are registered for Trans lookups here. The base row's btn,
		// btnLabel and lanSpr are not in the list, and this class uses receiveBtn and refuseBtn in
		// their place.
		Trans.Init(new string[]{icon, heroName, cityLevel, power, language, receiveBtn, refuseBtn});
		InitEvent();
	}


	void Start()
	{
		Trans[receiveBtn].text = UIUtil.XLAT("Accept");
		Trans[refuseBtn].text = UIUtil.XLAT("Refuse");
	}


	void InitEvent()
	{
		Trans[receiveBtn].onClick = OnReceiveBtn;
		Trans[refuseBtn].onClick = OnRefuseBtn;
		Trans.Root.onClick = ShowPlayerInfo;
	}


	void ShowPlayerInfo()
	{
		// Data is fetched by the row's current Index at click time, so a reused row always reports
		// the entry it is showing now.
		var id = LDH.GetDataByIndex(Index).ID;
		bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(id);
		string sysNotif = isSelf ? SysNotifyMsg.SHOW_LORD_DETAIL_WIN : SysNotifyMsg.SHOW_OTHER_LORD_DETAIL_WIN;
		AppFacade.Instance.SendNotification(sysNotif, id);
	}


	void OnRefuseBtn()
	{
		var handler = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Union_Reject_member_apply"), EMessageBoxButton.OKCancel);
		handler.OnConfirm(delegate {
            UnionApproveMemberMediator.Instance.HandlePlayerApply(Index , false);
		});
	}


	void OnReceiveBtn()
	{
		var handler = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Union_Agree_member_apply"), EMessageBoxButton.OKCancel);
		handler.OnConfirm(delegate {
            UnionApproveMemberMediator.Instance.HandlePlayerApply(Index , true);
		});
	}



	protected override void InitView (int index)
	{
		var p = LDH.GetDataByIndex(index);
		var trans = Trans;
		trans[icon].spriteName = MailMgr.GetHeroIcon(p.IconId);
		trans[heroName].text = p.Name;
		trans[cityLevel].text = string.Format("{0}:{1}", UIUtil.XLAT("Castle"), p.CityLevel.ToString());
		trans[power].text = string.Format("{0}:{1}", UIUtil.XLAT("CombatPower"), p.Power.ToString());
		// Language is shown as localized text instead of the base row's flag sprite. For an
		// unmapped code MakeSureLanguage returns null, and string.Format prints null as empty, so
		// the label ends right after the colon.
		trans[language].text = string.Format("{0}:{1}", UIUtil.XLAT("Language"), MakeSureLanguage(p.Language));
	}
}
