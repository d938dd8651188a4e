using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Detail view for a monster fight mail.
/// </summary>
public class MailMonsterMediator : MailSubMediatorBase<MailMonsterMediator, MailMonsterWnd>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.ShowMonsterReport };
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.Name == MailNotifyPublic.ShowMonsterReport)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        if (vo == null)
            return;
        Singleton<UIMgr>.Instance.PushUIAsync<MailMonsterWnd>(GameDefine.UIPathDefine.MailMonsterPanel, a =>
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
