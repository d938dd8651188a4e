/// <summary>
/// Detail window for an alliance invitation mail, built on the shared secondary mail window. It
/// registers the alliance info, leader and button nodes by path, fills the agree, refuse and member
/// captions with localized text when the component starts, and on each refresh lets the base show
/// the mail before setting the title from the AllianceInvite key.
/// </summary>
public class MailAllianceInviteWnd:MailSecondaryWindowBase
{
	#region node name
	private const string fight = "scrollViewBg/scrollView/content/AllianceNode/AllianceInfo/fight";
	private const string flag = "scrollViewBg/scrollView/content/AllianceNode/AllianceInfo/flag";
	private const string LeaderName = "scrollViewBg/scrollView/content/AllianceNode/Leader/nameBg/name";
	private const string AgreeBtn = "scrollViewBg/scrollView/content/AllianceNode/AgreeBtn";
	private const string allianceName = "scrollViewBg/scrollView/content/AllianceNode/AllianceInfo/allianceName";
	private const string AllianceNode = "scrollViewBg/scrollView/content/AllianceNode";
	private const string icon = "scrollViewBg/scrollView/content/AllianceNode/Leader/icon";
	private const string contactBtn = "scrollViewBg/scrollView/content/AllianceNode/Leader/nameBg/contactBtn";
	private const string RefuseBtn = "scrollViewBg/scrollView/content/AllianceNode/RefuseBtn";
	private const string MainContent = "scrollViewBg/scrollView/content/MainContent";
	private const string from = "tiao/from";
	private const string menberLab = "scrollViewBg/scrollView/content/AllianceNode/Leader/memberBg/menberLab";
	private const string MemberBtn = "scrollViewBg/scrollView/content/AllianceNode/MemberBtn";
	#endregion


	public MailAllianceInviteWnd()
	{
	}

	protected override void OnInit()
	{
		// Every path is registered with Trans before base initialization runs, so later lookups
		// such as the ones in Start can index them by path.
		Trans.Init(fight, flag, LeaderName, AgreeBtn, allianceName, AllianceNode, icon, contactBtn, RefuseBtn, MainContent, from, menberLab, MemberBtn);
		base.OnInit();
	}

	protected override void InitEvent()
	{
		base.InitEvent();
	}

	private void Start()
	{
		var transC = Trans;
		transC[AgreeBtn].text = UIUtil.XLAT("Agree", true, true);
		transC[RefuseBtn].text = UIUtil.XLAT("Refuse", true, true);
		transC[MemberBtn].text = UIUtil.XLAT("Member", true, true);
	}


	public override void ReFreshView(MailBase vo)
	{
		base.ReFreshView(vo);
		// The title is set after the base refresh, so this key takes effect over any title the
		// base writes.
		SetTitleName(titleLabel,"AllianceInvite");
	}

}
