using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// The mail home window with its inboxes; opened from the main window's mail button.
/// </summary>
public class MailMainMediator : BaseMediator<MailMainMediator, MailMainWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.OpenMailMain, MailNotifyPublic.CloseMailMain };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MailNotifyPublic.OpenMailMain:
                Singleton<UIMgr>.Instance.PushUIAsync<MailMainWindow>(GameDefine.UIPathDefine.MailMainPanel, a =>
                {
                    if (a != null)
                        View = a;
                }, UIMgr.Layer.UI);
                break;
            case MailNotifyPublic.CloseMailMain:
                if (View)
                    Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
                View = null;
                break;
        }
    }
}
