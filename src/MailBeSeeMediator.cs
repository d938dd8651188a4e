/*
 * Answers its one notification by taking the MailBase it carries and pushing the detail window at
 * the MailBeSee path for it through the base class's PushSubWindow.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Detail view for a mail telling that the player was scouted.
/// </summary>
public class MailBeSeeMediator : MailSubMediatorBase<MailBeSeeMediator, MailBeSeeWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.ShowMailBeSeeWindow };
    }

    public override void HandleNotification(INotification notification)
    {
        // Only this name is listed, so any other name is ignored.
        if (notification.Name == MailNotifyPublic.ShowMailBeSeeWindow)
            notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow(GameDefine.UIPathDefine.MailBeSee, vo);
    }
}
