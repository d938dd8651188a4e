using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// The mail home window with its inboxes; opened from the main window's mail button.
/// </summary>
public class MailMainMediator : BaseMediator<MailMainMediator, MailMainWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.OpenMailMain };
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.Name == MailNotifyPublic.OpenMailMain)
            Singleton<UIMgr>.Instance.PushUIAsync<MailMainWindow>(GameDefine.UIPathDefine.MailMainPanel, a => { View = a; }, UIMgr.Layer.UI);
    }
}
