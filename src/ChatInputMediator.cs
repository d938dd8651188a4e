/*
 * Keeps the text from the latest SetCopyText notification in the static CopyText property, so
 * other code can read it without a reference to the mediator. Each new notification replaces the
 * previous value.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChatInputMediator : BaseMediator<ChatInputMediator, MonoBehaviour>
{
    public ChatInputMediator() : base(null)
    {
    }

    public static string CopyText { get; private set; }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.SetCopyText);

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.SetCopyText:
                notification.Receive<string>(HandleSetCopyText);
                break;
        }
    }

    private void HandleSetCopyText(string text)
    {
        CopyText = text;
    }
}
