/*
 * Shows a monster fight mail: ShowMonsterReport delivers the mail, HandleNotification passes it to
 * OpenSubWindow, and that pushes the monster panel with it.
 */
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
        // The only name registered above; the lambda receives the notification's MailBase payload.
        if (notification.Name == MailNotifyPublic.ShowMonsterReport)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow(GameDefine.UIPathDefine.MailMonsterPanel, vo);
    }
}
