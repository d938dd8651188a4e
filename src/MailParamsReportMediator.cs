/*
 * Opens the params report detail when ShowMailParasReportWindow arrives with a mail, passing that
 * mail from HandleNotification through OpenSubWindow into the pushed panel.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Detail view for a params report mail.
/// </summary>
public class MailParamsReportMediator : MailSubMediatorBase<MailParamsReportMediator, MailParamsReportWnd>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.ShowMailParasReportWindow };
    }

    public override void HandleNotification(INotification notification)
    {
        // The constant's spelling differs from the class name; it is matched as it stands against
        // the single registered interest.
        if (notification.Name == MailNotifyPublic.ShowMailParasReportWindow)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow(GameDefine.UIPathDefine.MailParamsReportPanel, vo);
    }
}
