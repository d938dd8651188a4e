/*
 * Shows a player-to-player mail: sender name, hero icon and text body, with the level label
 * blanked at Start. The reply button broadcasts its own node path as the message, alongside the
 * base window's favorite, share and delete buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MailPlayerDialogWindow : MailSecondaryWindowBase
{
	private const string nameLabel = "nameLabel";
    private const string lvLabel = "lvLabel";
	private const string contentLabel = "scrollViewBg/scrollView/content/contentLabel";
	private const string iconTexture = "iconTexture";
    private const string icon = "icon";

    public const string replyBtn = "CtrlNode/replyBtn";

	protected override void OnInit()
	{
		Trans.Init(new string[] { nameLabel, lvLabel, contentLabel , replyBtn, iconTexture , icon});
		base.OnInit();
	}

	private void Start()
	{
        Trans[lvLabel].text = string.Empty;
	}

	protected override void InitEvent()
	{
		base.InitEvent();

		// The replyBtn path itself is the broadcast message name, so listeners match on this
		// constant.
		Trans[replyBtn].onClick = () => { Broadcast(replyBtn); };
	}

	public override void ReFreshView(MailBase vo)
	{
		base.ReFreshView(vo);

		SetTitleName(titleLabel, "PlayerMail");

		Trans[nameLabel].text = vo.mail.from_user;

		Trans[contentLabel].text = vo.mail.content.str_info;

        // The sender's icon field is mapped to a sprite name through MailMgr.GetHeroIcon.
        string iconName = MailMgr.GetHeroIcon(vo.mail.from_user_icon);
        Trans[icon].spriteName = iconName;
	}

	/// <summary>
	/// Prefixes the given name with the Textures/Mail folder, e.g. "a" becomes "Textures/Mail/a".
	/// </summary>
	string GetTexturePath(string ori)
	{
		return string.Format("Textures/Mail/{0}", ori);
	}
}
