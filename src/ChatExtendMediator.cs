/*
 * Opens the chat extension window when OpenChatExtendWindow arrives, loading it asynchronously
 * through UIMgr onto the UI layer. The loaded window is kept as View, so a second request while it
 * is open only logs an error.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ChatExtendMediator : BaseMediator<ChatExtendMediator, ChatExtendWindow>
{
    public ChatExtendMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.OpenChatExtendWindow);

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.OpenChatExtendWindow:
                notification.Receive(OpenWindow);
                break;
        }
    }

    void OpenWindow()
    {
        if (View != null)
        {
            Debuger.LogError("window ChatExtendWindow allready exist!!");
            return;
        }

        Singleton<UIMgr>.Instance.PushUIAsync<ChatExtendWindow>(ChatExtendWindow.PrefabPath, ( window) =>
        {
            // A failed load leaves View null, so a later request can try again.
            if (window != null)
            {
                View = window;
                window.InitView();
            }
        }, UIMgr.Layer.UI);
    }
}
