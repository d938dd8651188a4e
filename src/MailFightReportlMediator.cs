using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Detail view for a fight report mail.
/// </summary>
public class MailFightReportlMediator : MailSubMediatorBase<MailFightReportlMediator, MailFightReportWnd2>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.ShowMailFightReportWindow };
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.Name == MailNotifyPublic.ShowMailFightReportWindow)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow(GameDefine.UIPathDefine.MailFightReportPanel, vo);
    }

    // Shares the report in the chat once; the button then greys.
    protected override void OnShareBtn()
    {
        AppFacade.Instance.SendNotification(NotifyConst.ShareFightReport, curVO.mail);
        View.DeActiveShareBtn();
    }
}
