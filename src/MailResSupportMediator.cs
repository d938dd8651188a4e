/*
 * Opens the resource support mail window for a mail sent with a ShowMailResSupportWindow
 * notification. Unlike its siblings it pushes the window synchronously, and when the window is
 * already open it keeps it and only refreshes it with the new mail.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
public class MailResSupportMediator : MailSubMediatorBase<MailResSupportMediator, MailResSupportWnd>
{
    public MailResSupportMediator()
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notes = new List<string>();
        notes.Add("ShowMailResSupportWindow");
        return notes;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowMailResSupportWindow":
                notification.Receive((MailBase mailBase) => { OpenSubWindow(mailBase); });
                break;
            default:
                break;
        }
    }
    protected override void OpenSubWindow(MailBase vo)
    {
        if (vo == null)
        {
            return;
        }
        this.curVO = vo;
        if(View == null)
        {
            // Listeners are bound only when the window is created, so repeated notifications do
            // not bind them twice.
            View = Singleton<UIMgr>.Instance.PushUI<MailResSupportWnd>("Prefabs/UI/Panel/MailSystem/MailResSupport Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if(View)
        {
            View.ReFreshView(this.curVO);
        }
    }
}
