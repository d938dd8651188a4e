/*
 * Opens the gather report detail: the ShowMailGatherReport notification carries a mail, which
 * HandleNotification hands to OpenSubWindow to push the gather report panel.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Detail view for a gather report mail.
/// </summary>
public class MailGatherMediator : MailSubMediatorBase<MailGatherMediator, MailGatherWnd>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.ShowMailGatherReport };
    }

    public override void HandleNotification(INotification notification)
    {
        // PureMVC only delivers names listed in ListNotificationInterests, so this check matches
        // that one entry; the payload is taken as a MailBase.
        if (notification.Name == MailNotifyPublic.ShowMailGatherReport)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow(GameDefine.UIPathDefine.MailGatherReportPanel, vo);
    }
}
