/*
 * Shows a resource support or system mail with a receive button. When a params report is present,
 * its translated content and its resource items are shown. Otherwise that text and the resource
 * part are hidden. The mail's attachments go to the prop part. The receive button appears only
 * when there are attachments, labeled and grayed by whether they were already received. Pressing
 * it sends a receive request with the current mail id and grays the button.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailResSupportWnd : MailSecondaryWindowBase
{
	private const string MainContent = "scrollViewBg/scrollView/content/MainContent";
	private const string MailPropGainPart = "scrollViewBg/scrollView/content/MailPropGainPart";
	private const string MailResGainPart = "scrollViewBg/scrollView/content/MailResGainPart";
	private const string RecBtn = "scrollViewBg/scrollView/content/RecBtn";
	private const string from = "tiao/from";

	/// <summary>
	/// Holds the id of the mail currently shown, which OnRec sends.
	/// </summary>
	List<int> idList = new List<int>();

	protected override void OnInit()
	{
		Trans.Init(new string[]{ MainContent , MailPropGainPart , RecBtn, from, MailResGainPart }); 
		base.OnInit();
	}

	void Start()
	{
		Trans[RecBtn].label.text = UIUtil.XLAT("Receive", true, true);
	}

	protected override void InitEvent()
	{
		base.InitEvent();

		Trans[RecBtn].onClick = OnRec;
	}

	public override void ReFreshView(MailBase vo)
	{
		base.ReFreshView(vo);

		SetTitleName(titleLabel, "Mail_system");

		// The list is cleared first, so it holds exactly one id: the mail now shown.
		idList.Clear();
		idList.Add(vo.mail.id);

		Trans[from].label.text = vo.mail.from_user;

		// Here the content is only translated. It is not formatted with params the way
		// MailParamsReportWnd does.
		if (vo.mail.content.params_report != null)
		{ 
			Trans[MainContent].activeSelf = true;
			Trans[MainContent].label.text = UIUtil.XLAT(vo.mail.content.params_report.content);
			Trans[MailResGainPart].activeSelf = true;
			MailResGainPart resPart = Trans[MailResGainPart].GetComponent<MailResGainPart>();
			resPart.SetTitle(UIUtil.XLAT("ResGain", true, false));
			resPart.DrawPart(vo.mail.content.params_report.items);

		}
		else
		{
			Trans[MainContent].activeSelf = false;
			Trans[MailResGainPart].activeSelf = false;
		}
		
		MailPropGainPart propPart = Trans[MailPropGainPart].GetComponent<MailPropGainPart>();
		propPart.SetTitle(UIUtil.XLAT("PropGain", true, false));
		propPart.DrawPart(vo.mail.items);

		// A null or empty attachment list hides the button. Otherwise the label and gray state
		// follow vo.GetRecieved().
		if (vo.mail.items != null && vo.mail.items.Count > 0)
		{
			Trans[RecBtn].activeSelf = true;
			if (vo.GetRecieved())
			{
				Trans[RecBtn].text = UIUtil.XLAT("HasBeenReceived", true, true);
				UIUtil.SetBtnGray(Trans[RecBtn], true);
			}
			else
			{
				Trans[RecBtn].text = UIUtil.XLAT("Collect", true, true);
				UIUtil.SetBtnGray(Trans[RecBtn], false);
			}
				

		}else
		{
            Trans[RecBtn].activeSelf = false;
		}
		Trans[content].table.Reposition();
		Trans[scrollView].scrollView.ResetPosition();
	}

	/// <summary>
	/// The button is grayed right after the request is sent, without waiting for a reply.
	/// </summary>
	void OnRec()
	{
		MailProxy.Instance.SendReceiveAttachmentReq(idList);
		UIUtil.SetBtnGray(Trans[RecBtn], true);
	}

	/// <summary>
	/// Broadcasts PreClose in the same way as the base class.
	/// </summary>
	public override void OnPreClose()
	{
		Broadcast(PreClose);
	}
}
