/// <summary>
/// A loop list row for one player the union can invite. It shows the icon, bold name, castle level,
/// combat power and a language flag. The data is read by Index from a LoopDataHolder that defaults
/// to the manage-invite mediator's list and can be replaced by subclasses. Clicking the row opens
/// the self or other lord detail window. The invite button toasts and stops if the player already
/// has a union; otherwise it confirms, calls OnInviteBtn with the row index and marks the button as
/// invited. Rows are reused, so InitView resets the label and gray state on each draw.
/// </summary>
public class UnionInvitePlayerItem : LoopItem
{
	//icon
	protected const string icon = "icon";
	//heroName
	protected const string heroName = "heroName";
	//cityLevel
	protected const string cityLevel = "cityLevel";
	//power
	protected const string power = "power";
	//language
	protected const string language = "language";
	//btn
	public const string btn = "btn";
	//btnLabel
	const string btnLabel = "btn/btnLabel";

	const string lanSpr = "lanSpr";

	/// <summary>
	/// Cached from UnionId in InitView, so OnBtn uses the data the row was last drawn with.
	/// </summary>
	private bool playerHasUnion = false;


	virtual protected LoopDataHolder<UnionInvitePlayerItemVo> LDH
	{
		get
		{
			return BaseMediator<UnionManageInviteMediator, UnionManageInviteWnd>.Instance.Ldh;
		}
	}

	protected override void OnInit()
	{
		// Registers every child name that Trans indexing uses in this row. The nested label path
		// "btn/btnLabel" is one of them.
		Trans.Init(new string[]{icon, heroName, cityLevel, power, language, btn, btnLabel,lanSpr});
		InitEvent();
	}

	void Start()
	{
		Trans[btnLabel].text = UIUtil.XLAT("Invite", true, true);
	}

	void InitEvent()
	{
		Trans[btn].onClick = OnBtn;
        Trans.Root.onClick = ShowPlayerInfo;
	}

    private void ShowPlayerInfo()
    {
        int id = LDH.GetDataByIndex(Index).ID;
		bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(id);
        string sysNotif = isSelf ? SysNotifyMsg.SHOW_LORD_DETAIL_WIN : SysNotifyMsg.SHOW_OTHER_LORD_DETAIL_WIN;
        AppFacade.Instance.SendNotification(sysNotif, id);
    }

	void OnBtn()
	{
		if (playerHasUnion)
		{
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Error3014"));

			return;
		}

		var handler = Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("InvitePlayer"), EMessageBoxButton.OKCancel);
		handler.OnConfirm(delegate {
			BaseMediator<UnionManageInviteMediator, UnionManageInviteWnd>.Instance.OnInviteBtn(Index);
			// The button changes right after OnInviteBtn returns, without waiting for any server
			// reply.
			ChangeBtn();
		});
	}

	public void ChangeBtn()
	{
		Trans[btnLabel].text = UIUtil.XLAT("Invited", true, true);
		UIUtil.SetBtnGray(Trans[btn],true);
	}

	protected override void InitView(int index)
	{
		var p = LDH.GetDataByIndex(index);

		// A missing entry returns early, leaving the row's previous text, button state and
		// playerHasUnion in place.
		if (p == null)
		{
			return;
		}



		playerHasUnion = (p.UnionId != 0);

		// Reset on every draw because a reused row may still show the Invited state from another
		// player.
		Trans[btnLabel].text = UIUtil.XLAT("Invite", true, true);
		UIUtil.SetBtnGray(Trans[btn], false);

		var trans = Trans;
		trans[icon].spriteName = MailMgr.GetHeroIcon(p.IconId);
		trans[heroName].text = UIUtil.GetBoldBBCodeString(p.Name);
		trans[cityLevel].text = string.Format("{0}:{1}", UIUtil.XLAT("Castle"), p.CityLevel.ToString());
		trans[power].text = string.Format("{0}:{1}", UIUtil.XLAT("CombatPower"), p.Power.ToString());
		trans[lanSpr].spriteName = Singleton<UnionDataMgr>.Instance.GetFlagNameByLanType(p.Language);
	}

	protected string MakeSureLanguage(int value)
	{
		// Maps a language code to localized text: -1 means all languages. Code 2 has no case, and
		// neither does any value below -1 or above 7; those return null.
		switch (value)
		{
		case -1:
			return UIUtil.XLAT("AllLanguage");
		case 0:
			return UIUtil.XLAT("English");
		case 1:
			return UIUtil.XLAT("SimplifiedChinese");
		case 3:
			return UIUtil.XLAT("Japanese");
		case 4:
			return UIUtil.XLAT("Korean");
		case 5:
			return UIUtil.XLAT("Spanish");
		case 6:
			return UIUtil.XLAT("Portuguese");
		case 7:
			return UIUtil.XLAT("French");
		default:
			return null;
		}
	}
}
