/*
 * Shows a parameterized report mail. The sender goes into the from label. The body is the
 * translated content key filled with the report's params. The mail's attachment list goes to both
 * the resource and prop gain parts, then the layout is reset. Closing broadcasts PreClose.
 */
using System.Linq;
using UnityEngine;
using MailParamsReport = SoltaTo.PB.Proto.MailParamsReport;

public class MailParamsReportWnd : MailSecondaryWindowBase
{
	private const string MainContent = "scrollViewBg/scrollView/content/MainContent";
	private const string MailPropGainPart = "scrollViewBg/scrollView/content/MailPropGainPart";
	private const string MailResGainPart = "scrollViewBg/scrollView/content/MailResGainPart";
	private const string from = "tiao/from";

	protected override void OnInit()
	{
		Trans.Init(new string[]{ MainContent, MailPropGainPart, from, MailResGainPart }); 
		base.OnInit();
	}

	void Start()
	{
	}
	protected override void InitEvent()
	{
		base.InitEvent();
	}

	public override void ReFreshView(MailBase vo)
	{
		base.ReFreshView(vo);

		MailParamsReport info = vo.mail.content.params_report;
		if (info == null) { return; }
		Trans[from].label.text = vo.mail.from_user;
		Trans[MainContent].label.text = GetContent(info);
		
		MailResGainPart resPart = Trans[MailResGainPart].GetComponent<MailResGainPart>();
		resPart.SetTitle(UIUtil.XLAT("ResGain", true, false));
		// Both parts get the whole attachment list. Each keeps only the items of its own PosType.
		resPart.DrawPart(vo.mail.items);

		MailPropGainPart propPart = Trans[MailPropGainPart].GetComponent<MailPropGainPart>();
		propPart.SetTitle(UIUtil.XLAT("PropGain", true, false));
		propPart.DrawPart(vo.mail.items);

		Trans[content].table.Reposition();
		Trans[scrollView].scrollView.ResetPosition();
	}

	/// <summary>
	/// The translated text is used as a format string. For example, "Got {0} x{1}" with params
	/// ["Wood", "5"] gives "Got Wood x5". A placeholder index beyond the params count throws
	/// FormatException.
	/// </summary>
	private string GetContent(MailParamsReport info)
	{
		string oriContent = info.content;
		string xlat = UIUtil.XLAT(oriContent);
		return string.Format(xlat, info.@params.ToArray());
	}

	public override void OnPreClose()
	{
		Broadcast(PreClose);
	}

}
