/*
 * Opens the MailSeeSuccess panel through the shared async sub-window path when a
 * ShowMailSeeSuccessWindow notification carries a mail; all control handling comes from the base
 * mediator.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

public class MailSeeSuccessMediator : MailSubMediatorBase<MailSeeSuccessMediator, MailSeeSuccessWindow>
{
    public MailSeeSuccessMediator()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notes = new List<string>();
        notes.Add("ShowMailSeeSuccessWindow");
        return notes;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowMailSeeSuccessWindow":
                notification.Receive((MailBase vo) => { OpenSubWindow(vo); });
                break;
            default:
                break;
        }
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        // A null mail is dropped inside PushSubWindow, so no window opens.
        PushSubWindow("Prefabs/UI/Panel/MailSystem/MailSeeSuccess Panel", vo);
    }
}
