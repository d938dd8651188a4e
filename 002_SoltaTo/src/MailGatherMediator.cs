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
        if (notification.Name == MailNotifyPublic.ShowMailGatherReport)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        if (vo == null)
            return;
        Singleton<UIMgr>.Instance.PushUIAsync<MailGatherWnd>(GameDefine.UIPathDefine.MailGatherReportPanel, a =>
            {
                if (a != null)
                {
                    View = a;
                    AddEvent();
                    curVO = vo;
                    a.ReFreshView(curVO);
                }
            }, UIMgr.Layer.UI);
    }
}
