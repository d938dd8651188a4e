/*
 * Pops up the actions available on one alliance member: player info, adjusting their office,
 * sending mail, inviting to the base and kicking from the alliance. Each button only broadcasts
 * its public event key, so the listener decides what happens. Start sets the translated captions
 * and ungrays the info, mail and invite buttons. The office and kick buttons are grayed or
 * ungrayed by outside calls to their Gray and Reveal methods.
 */
using UnityEngine;
public class UnionMemberSetWindow : UIPopup
{
	#region controls

    /// <summary>
    /// Event keys sent through Broadcast, one per action button.
    /// </summary>
    public const string player_message = "player_message";
    public const string normal_permission = "normal_permission";
    public const string send_mail = "send_mail";
    public const string invite_to_base = "invite_to_base";
    public const string kicked_out_union = "kicked_out_union";
    public const string close_wnd = "close_wnd";
    private const string playerMsgBtn = "bgSpr/playerMsgBtn";
	private const string normalPermissionBtn = "bgSpr/normalPermissionBtn";
    private const string sendMailBtn = "bgSpr/sendMailBtn";
    private const string inviteToBaseBtn = "bgSpr/inviteToBaseBtn";
    private const string kickedOutUnionBtn = "bgSpr/kickedOutUnionBtn";
    private const string playerMsgLbl = "bgSpr/playerMsgBtn/playerMsgLbl";
    private const string normalPermissionLbl = "bgSpr/normalPermissionBtn/normalPermissionLbl";
    private const string sendMailLbl = "bgSpr/sendMailBtn/sendMailLbl";
    
    private const string kickedOutUnionLbl = "bgSpr/kickedOutUnionBtn/kickedOutUnionLbl";
	
	#endregion
	
	#region init
    /// <summary>
    /// Registers the child paths with Trans and binds the five action buttons to their broadcast
    /// handlers.
    /// </summary>
    protected override void OnInit()
    {
        this.Trans.Init(new string[]{
			playerMsgBtn,normalPermissionBtn,sendMailBtn,inviteToBaseBtn,kickedOutUnionBtn,
			playerMsgLbl,normalPermissionLbl,sendMailLbl,kickedOutUnionLbl
		});

        Trans[playerMsgBtn].onClick = new EventDelegate.Callback(OnBtnPlayerMsg);
        Trans[normalPermissionBtn].onClick = new EventDelegate.Callback(OnBtnNormalPermision);
        Trans[sendMailBtn].onClick = new EventDelegate.Callback(OnBtnSendMail);
        Trans[kickedOutUnionBtn].onClick = new EventDelegate.Callback(OnBtnKickedOutUnion);
        Trans[inviteToBaseBtn].onClick = new EventDelegate.Callback(OnBtnInviteToBase);
	}

	/// <summary>
	/// The invite and kick captions are set through the buttons themselves rather than through
	/// separate label paths.
	/// </summary>
	private void Start(){
        Trans[playerMsgLbl].text = UIUtil.XLAT("PlayerInformation", true, true);
        Trans[sendMailLbl].text = UIUtil.XLAT("SendEmail", true, true);
        Trans[inviteToBaseBtn].label.text = UIUtil.XLAT("inviteToBase", true, true);
        Trans[normalPermissionLbl].text = UIUtil.XLAT("AdjustTheOffice", true, true);
        Trans[kickedOutUnionBtn].text = UIUtil.XLAT("OutUnion", true, true);

        RevealPlayerMsgView();
		RevealSendMailView();
        RevealToBaseView();
	}

    
    protected void OnBtnPlayerMsg()
    {
        Broadcast(UnionMemberSetWindow.player_message);
    }
    
    protected void OnBtnNormalPermision()
    {
        Broadcast(UnionMemberSetWindow.normal_permission);
    }

    protected void OnBtnSendMail()
    {
        Broadcast(UnionMemberSetWindow.send_mail);
    }

    protected void OnBtnInviteToBase()
    {
        Broadcast(UnionMemberSetWindow.invite_to_base);
    }

    protected void OnBtnKickedOutUnion()
    {
        Broadcast(UnionMemberSetWindow.kicked_out_union);
    }

    public void RevealPlayerMsgView()
    {
        UIUtil.SetButtonGray(Trans[playerMsgBtn], false);
    }

    /// <summary>
    /// Paired with GrayNormalPermissionView: SetButtonGray with false ungrays, and with true grays.
    /// </summary>
    public void RevealNormalPermissionView()
    {
        UIUtil.SetButtonGray(Trans[normalPermissionBtn], false);
    }
    public void GrayNormalPermissionView()
    {
        UIUtil.SetButtonGray(Trans[normalPermissionBtn], true);
    }

    public void RevealSendMailView()
    {
       UIUtil.SetButtonGray(Trans[sendMailBtn], false);
    }

    public void RevealToBaseView()
    {
        bool IsHavePower = IsHavePermission();
        UIUtil.SetButtonGray(Trans[inviteToBaseBtn], false);
    }
    /// <summary>
    /// Checks permission ID 105 through the member data center; in UnionManageWnd the same ID opens
    /// the invite window.
    /// </summary>
    private bool IsHavePermission()
    {
        return Singleton<UnionMemberDataCenter>.Instance.CheckPerms(105);
    }

    /// <summary>
    /// Ungrays the kick button; GrayKickedOutUnionView is its counterpart.
    /// </summary>
    public void RevealKickedOutUnionView()
    {
        UIUtil.SetButtonGray(Trans[kickedOutUnionBtn], false);
    }
    public void GrayKickedOutUnionView()
    {
        UIUtil.SetButtonGray(Trans[kickedOutUnionBtn],true);
    }
    
    /// <summary>
    /// Forwards the base PreClose event before the popup closes.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(UIBase.PreClose);
    }
	
	#endregion
}
