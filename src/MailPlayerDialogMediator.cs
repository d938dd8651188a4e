/*
 * Opens the player conversation mail window when a ShowMailPlayerDialogWindow notification carries
 * a mail, using the shared async sub-window path. Besides the base controls it binds a reply
 * button, which asks the compose window to open with the mail's sender as the only recipient.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

public class MailPlayerDialogMediator : MailSubMediatorBase<MailPlayerDialogMediator, MailPlayerDialogWindow>
{
    public MailPlayerDialogMediator()
    {
    }

    protected override void AddEvent()
    {
        base.AddEvent();
        if (View)
        {
            View.AddListener("CtrlNode/replyBtn", OnReply);
        }
    }

    private void OnReply()
    {
        // A one-element array becomes the compose mediator's target names, so the reply goes to
        // that sender without typing.
        AppFacade.Instance.SendNotification("ShowMailWriteWindow", new string[] {curVO.mail.from_user});
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        if (View)
        {
            View.RemoveListener("CtrlNode/replyBtn", OnReply);
        }
    }


    public override IList<string> ListNotificationInterests()
    {
        var notes = new List<string>();
        notes.Add("ShowMailPlayerDialogWindow");
        return notes;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowMailPlayerDialogWindow":
                notification.Receive((MailBase vo)=> { OpenSubWindow(vo); });
                break;
            default:
                break;
        }
    }

    protected override void OpenSubWindow(MailBase vo)
    {
        PushSubWindow("Prefabs/UI/Panel/MailSystem/MailPlayerDialog Panel", vo);
    }
}
