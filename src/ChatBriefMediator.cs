/*
 * Relays new chat arrivals to the main UI. When a ChatBriefViewRecvMsg notification arrives, it
 * takes the latest entry of the current chat queue from ChatDataCenter and rebroadcasts it as
 * MainUIRecvChatMsg, carrying that ChatVO.
 */
using System.Collections;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ChatBriefMediator : BaseMediator<ChatBriefMediator, ChatBriefView>
{
    public ChatBriefMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.ChatBriefViewRecvMsg);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // 当主界面结果消息通知

            case NotifyConst.ChatBriefViewRecvMsg:
                notification.Receive(Handle_ChatBriefViewRecvMsg);
                break;
        }
    }

    void Handle_ChatBriefViewRecvMsg()
    {
        var queue = Singleton<ChatDataCenter>.Instance.GetCurChatQueue();
        var vo = queue.GetLast();
        // An empty queue gives no last entry, so nothing is sent rather than a null payload.
        if (vo != null)
        {
            AppFacade.Instance.SendNotification<ChatVO>(NotifyConst.MainUIRecvChatMsg, vo);
        }
    }
}
