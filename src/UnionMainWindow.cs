/*
 * Shows the alliance home screen. Start fills the fixed translated captions and the help badge
 * once. UpdateView fills the alliance's name, leader, language flag, power, member count, level,
 * experience bar, logo and a one-line notice from a UnionInfo message. Each tile or button click
 * only broadcasts one of the public event keys, so opening the matching sub-window is left to
 * whatever listens for that key. The manage button also sends the player's own grade, and only
 * when the member data center holds the player's member record.
 */
using UnityEngine;
using System;

/// <summary>
/// 联盟信息界面
/// </summary>
public class UnionMainWindow : UIFullScreen
{
	#region controls

    /// <summary>
    /// Event keys passed to Broadcast by the click handlers below, one per button; shop_wnd is sent
    /// by both OnBtnShopWnd and OnBtnShop.
    /// </summary>
    public const string notice_wnd = "notice_wnd";
    public const string gift_wnd = "gift_wnd";
	public const string shop_wnd = "shop_wnd";
    public const string help_wnd = "help_wnd";
    public const string war_wnd = "war_wnd";
	public const string contribution_wnd = "contribution_wnd";
    public const string manor_wnd = "manor_wnd";
	public const string mail_wnd = "mail_wnd";
	public const string member_wnd = "member_wnd";
    public const string manage_wnd = "manage_wnd";

    /// <summary>
    /// Close按钮
    /// </summary>
    private const string CloseButton = "bgTex/Top/CloseButton";
    private const string BackButton = "bgTex/Top/BackButton";
    /// <summary>
    /// 标题
    /// </summary>
    private const string NameLabel = "bgTex/Top/NameLabel";

    /// <summary>
    /// The child paths below are used as keys into Trans to reach each label, sprite or button.
    /// </summary>
    private const string announcementTitleLbl = "bgTex/announcementSpr/announcementTitleLbl";
    /// <summary>
    /// 联盟名称
    /// </summary>
    private const string unionNameLbl = "bgTex/msgBgSpr/unionNameSpr/unionNameLbl";
    /// <summary>
    /// 联盟长官
    /// </summary>
    private const string unionBossLbl = "bgTex/msgBgSpr/unionBoss/unionBossLbl";
    /// <summary>
    /// 军力
    /// </summary>
    private const string militaryLbl = "bgTex/msgBgSpr/militarySpr/militaryLbl";
    /// <summary>
    /// 人数
    /// </summary>
    private const string memberNumLbl = "bgTex/msgBgSpr/memberNumSpr/memberNumLbl";
    /// <summary>
    /// 等级
    /// </summary>
    private const string lvLbl = "bgTex/msgBgSpr/levelLbl/lvLbl";
    /// <summary>
    /// 经验
    /// </summary>
    private const string expLbl = "bgTex/msgBgSpr/levelLbl/lvSdr/exeLbl";
    /// <summary>
    /// 公告
    /// </summary>
    private const string noticLbl = "bgTex/announcementSpr/announceItem/noticLbl";
    /// <summary>
    /// Caption labels beside the leader name and the level value; InitItems gives each its text
    /// with a trailing colon.
    /// </summary>
    private const string unionBoss = "bgTex/msgBgSpr/unionBoss";
    private const string levelLbl = "bgTex/msgBgSpr/levelLbl";
    /// <summary>
    /// 按钮
    /// </summary>
    private const string noticeBtn = "bgTex/announcementSpr/announceItem/noticeBtn";

    private const string uiGrid = "bgTex/unionBodySpr/uiGrid";
    private const string lvSdr = "bgTex/msgBgSpr/levelLbl/lvSdr";
    private const string unionLogoSpr = "bgTex/msgBgSpr/unionLogoSpr";
    /// <summary>
    /// 语言旗帜
    /// </summary>
    private const string languageSpr = "bgTex/msgBgSpr/languageSpr";

    private const string unionGift = "bgTex/unionBodySpr/uiGrid/unionGift";
    private const string unionShop = "bgTex/unionBodySpr/uiGrid/unionShop";
    private const string unionHelp = "bgTex/unionBodySpr/uiGrid/unionHelp";
    private const string unionWar = "bgTex/unionBodySpr/uiGrid/unionWar";
    private const string unionContribution = "bgTex/unionBodySpr/uiGrid/unionContribution";

    private const string giftNameLbl = "bgTex/unionBodySpr/uiGrid/unionGift/giftNameLbl";
    private const string shopNameLbl = "bgTex/unionBodySpr/uiGrid/unionShop/shopNameLbl";
    private const string helpNameLbl = "bgTex/unionBodySpr/uiGrid/unionHelp/helpNameLbl";
    private const string warNameLbl = "bgTex/unionBodySpr/uiGrid/unionWar/warNameLbl";
    private const string contributionNameLbl = "bgTex/unionBodySpr/uiGrid/unionContribution/contributionNameLbl";
    /// <summary>
    /// Badge on the help tile; UpdateUnionHelpNum fills it with the pending-help count or hides it.
    /// </summary>
    private const string msgNumSpr = "bgTex/unionBodySpr/uiGrid/unionHelp/msgNumSpr";
    private const string msgNumLbl = "bgTex/unionBodySpr/uiGrid/unionHelp/msgNumSpr/msgNumLbl";

    private const string unionManor = "bgTex/fenGeSpr/unionManor";
    private const string unionAllMail = "bgTex/fenGeSpr/unionAllMail";
    private const string unionMember = "bgTex/fenGeSpr/unionMember";
    private const string unionManage = "bgTex/fenGeSpr/unionManage";

    private const string manorNameLbl = "bgTex/fenGeSpr/unionManor/manorNameLbl";
    private const string mailNameLbl = "bgTex/fenGeSpr/unionAllMail/mailNameLbl";
    private const string memberNameLbl = "bgTex/fenGeSpr/unionMember/memberNameLbl";
    private const string managerNameLbl = "bgTex/fenGeSpr/unionManage/managerNameLbl";
    #endregion
	
	#region init
    /// <summary>
    /// Registers the child paths with Trans before any lookup below, then binds each button to its
    /// handler.
    /// </summary>
    protected override void OnInit()
    {
        this.Trans.Init(new string[] { 
			NameLabel, CloseButton, BackButton, 
			unionNameLbl, unionBossLbl, languageSpr, militaryLbl, memberNumLbl, unionBoss, levelLbl, 
			lvLbl, expLbl, noticLbl, noticeBtn, uiGrid, lvSdr, unionLogoSpr,
            unionGift, unionShop, unionHelp, unionWar, unionContribution, giftNameLbl,helpNameLbl,warNameLbl,contributionNameLbl,
            unionManor, unionAllMail, unionMember, unionManage, manorNameLbl, mailNameLbl, memberNameLbl, managerNameLbl,
            announcementTitleLbl
        });

        // The close and back buttons share the base close handler, so both leave the window the
        // same way.
        Trans[CloseButton].onClick = new EventDelegate.Callback(base.OnCloseBtnClick);
        Trans[BackButton].onClick = new EventDelegate.Callback(base.OnCloseBtnClick);
        Trans[noticeBtn].onClick = new EventDelegate.Callback(OnBtnNoticeWnd);
        Trans[unionGift].onClick = new EventDelegate.Callback(OnBtnGiftWnd);
        Trans[unionShop].onClick = new EventDelegate.Callback(OnBtnShopWnd);
        Trans[unionHelp].onClick = new EventDelegate.Callback(OnBtnHelpWnd);
        Trans[unionWar].onClick = new EventDelegate.Callback(OnBtnWarWnd);
        Trans[unionContribution].onClick = new EventDelegate.Callback(OnBtnContribution);
        Trans[unionManor].onClick = new EventDelegate.Callback(OnBtnManorWnd);
        Trans[unionAllMail].onClick = new EventDelegate.Callback(OnBtnAllMailWnd);
        Trans[unionMember].onClick = new EventDelegate.Callback(OnBtnMemberWnd);
        Trans[unionManage].onClick = new EventDelegate.Callback(OnBtnManagerWnd);
		
	}

	/// <summary>
	/// Fills the fixed translated texts once; the alliance's own data arrives separately through
	/// UpdateView.
	/// </summary>
	private void Start(){
		SetTitleName(NameLabel, "AllianceSet");
        Trans[announcementTitleLbl].text = UIUtil.XLAT("Announcement", true, true);
        InitItems();
	}
	
	protected void OnBtnGiftWnd(){
        Broadcast(UnionMainWindow.gift_wnd);
	}
	
	protected void OnBtnShopWnd(){ 
        Broadcast(UnionMainWindow.shop_wnd);
    }

    protected void OnBtnHelpWnd()
    {
        Broadcast(UnionMainWindow.help_wnd);
    }

    protected void OnBtnWarWnd()
    {
        Broadcast(UnionMainWindow.war_wnd);
    }
	
	protected void OnBtnContribution(){ 
        Broadcast(UnionMainWindow.contribution_wnd);
    }

    protected void OnBtnManorWnd()
    {
        Broadcast(UnionMainWindow.manor_wnd);
    }

    protected void OnBtnAllMailWnd()
    {
        Broadcast(UnionMainWindow.mail_wnd);
    }

    protected void OnBtnMemberWnd()
    {
        Broadcast(UnionMainWindow.member_wnd);
    }

    /// <summary>
    /// Without the player's own member record the click does nothing. With it, the player's
    /// normal_grade is sent as an int along with the manage_wnd key; UnionManageWnd.SetView is one
    /// method that takes such a grade to choose its entries.
    /// </summary>
    protected void OnBtnManagerWnd()
    {
        if (Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg != null)
        {
            this.Broadcast<int>(UnionMainWindow.manage_wnd, Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg.normal_grade);
        }
    }
	
	protected void OnBtnNoticeWnd(){ 
        Broadcast(UnionMainWindow.notice_wnd);
    }

    protected void OnBtnShop()
    {
        Broadcast(UnionMainWindow.shop_wnd);
    }

    /// <summary>
    /// Refreshes the help badge first, then writes the static captions. The leader caption uses the
    /// configured title for grade R5 followed by a colon, and each tile gets its translated name.
    /// </summary>
    public  void  InitItems()
    {
        UpdateUnionHelpNum();        
        this.Trans[unionBoss].text =Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R5] + ":";
        this.Trans[levelLbl].text = UIUtil.XLAT("AllianceLevel", false, false) + ":";
        Trans[giftNameLbl].text = UIUtil.XLAT("GiftName5", true, false);
        Trans[shopNameLbl].text = UIUtil.XLAT("AllianceShop", true, false);
        Trans[helpNameLbl].text = UIUtil.XLAT("AllianceToHelp", true, false);
        Trans[warNameLbl].text = UIUtil.XLAT("AllianceWar", true, false);
        Trans[contributionNameLbl].text = UIUtil.XLAT("AllianceDonate", true, false);
        Trans[manorNameLbl].text = UIUtil.XLAT("AllianceManor", true, false);
        Trans[mailNameLbl].text = UIUtil.XLAT("Mail", true, false);
        Trans[memberNameLbl].text = UIUtil.XLAT("AllianceMember", true, false);
        Trans[managerNameLbl].text = UIUtil.XLAT("AllianceManager", true, false);
    } 

    

    /// <summary>
    /// Forwards the base PreClose event so listeners can react before the window closes.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(UIBase.PreClose);
    }

    #endregion
	
	
	/// <summary>
	/// Fills the header from one UnionInfo message. For example, short_name "ABC" and name "Wolves"
	/// give "(ABC)Wolves" wrapped in the [B]...[-] markup, and cur_num 23 with max_num 50 shows
	/// "23/50".
	/// </summary>
	public void UpdateView(SoltaTo.PB.Proto.UnionInfo unionInfo)
    {
	  Trans[unionNameLbl].text = string.Format("[B]({0}){1}[-]", unionInfo.short_name, unionInfo.name);
	  Trans[unionBossLbl].text = unionInfo.boss.name;
      Trans[languageSpr].sprite.spriteName = Singleton<UnionDataMgr>.Instance.GetFlagNameByLanType(unionInfo.lang);
	  Trans[militaryLbl].text =DataUtil.NumberFormat(unionInfo.power);
	  Trans[memberNumLbl].text =unionInfo.cur_num+"/"+ unionInfo.max_num;
	  Trans[lvLbl].text =unionInfo.level.ToString();
	  Trans[expLbl].text =string.Format("[B]{0}/{1}[-]",unionInfo.exp,unionInfo.max_exp);
	  // The announcement is shortened by UpdateNoticeView to its first wrapped line before
	  // display.
	  Trans[noticLbl].text = UpdateNoticeView(unionInfo.announce);
	  Trans[unionLogoSpr].spriteName = GetFlagName(unionInfo.flag);
      // A zero max_exp would make the float division infinite or NaN, so in that case the bar
      // keeps its previous value and an error is logged. Example: exp 300 and max_exp 1200 set the
      // bar to 0.25.
      if (unionInfo.max_exp != 0)
      {
          Trans[lvSdr].sliderValue = ((float)unionInfo.exp) / ((float)unionInfo.max_exp);
      }
      else
      {
          Debuger.LogError("ExpNoZero");
      }
    }

    /// <summary>
    /// Pads one-character flags to two digits: flag "3" becomes "TY_QiZhi03", while "12" stays
    /// "TY_QiZhi12".
    /// </summary>
    private string GetFlagName(string flag)
    {
        if (flag.Length == 1)
        {
            return string.Format("TY_QiZhi0{0}", flag);
        }
        else
        {
            return string.Format("TY_QiZhi{0}", flag);
        }
    }
    /// <summary>
    /// Returns the notice cut to one line of the notice label. It first loads NGUIText's shared
    /// static settings from that label, because WrapText measures with whatever those settings
    /// currently hold.
    /// </summary>
    private string UpdateNoticeView(string str)
    {      
        UILabel label = Trans[noticLbl].label;
        NGUIText.fontSize = label.fontSize;
        NGUIText.finalSize = label.fontSize;
        NGUIText.dynamicFont = label.trueTypeFont;
        // Wraps at 80 pixels narrower than the label. The huge line and height limits leave width
        // as the only thing that decides where lines break.
        NGUIText.regionWidth = label.width - 80;
        NGUIText.maxLines = 1000000;
        NGUIText.regionHeight = 1000000;
        // With encoding and symbols off, markup-like sequences in the notice are measured as plain
        // characters.
        NGUIText.encoding = false;
        NGUIText.useSymbols = false;
        string text = string.Empty; 
        NGUIText.WrapText(str, out text, false, false, false);
        // If the text wrapped, only the part before the first break is kept and "..." is appended.
        // For example, a notice wrapping into three lines shows its first line plus "...". Text
        // without a break is returned as WrapText produced it.
        if (text.Contains("\n"))
        {
            text = text.Substring(0, text.IndexOf("\n")) + "...";
        }
        return text;
    }

    /// <summary>
    /// Mirrors the size of helpInfoDic on the help tile: with 4 entries the badge shows "4", and
    /// with none it is hidden. It is public so it can run again without rebuilding the other
    /// captions.
    /// </summary>
    public void UpdateUnionHelpNum()
    {
        if (Singleton<UnionMemberDataCenter>.Instance.helpInfoDic.Count > 0)
        {
            Trans[msgNumSpr].activeSelf = true;
            Trans[msgNumLbl].text = Singleton<UnionMemberDataCenter>.Instance.helpInfoDic.Count.ToString();
        }
        else
        {
            Trans[msgNumSpr].activeSelf = false;
        }
    }
}
