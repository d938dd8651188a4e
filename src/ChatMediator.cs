/*
 * Handles chat traffic from the server and sharing requests. Incoming message packs are checked
 * against ChatMgr's ignore list, stored in ChatDataCenter by channel, and announced to the brief
 * and main views. Channel lists go to ChatDataCenter, and member replies are only logged. Sharing
 * a map position or a fight report turns it into chat text and sends it through ChatProxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SoltaTo.PB.Proto;
using SoltaTo.PB;
using SoltaTo;
using SoltaTo.Map;
using UnityEngine;

public class ChatMediator : BaseMediator<ChatMediator, MonoBehaviour>
{
    public ChatMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.NetPushNewMessage);
        list.Add(NotifyConst.NetChannelListInit);
        list.Add(NotifyConst.NetChannerMemberResp);
        list.Add(NotifyConst.ShareFightReport);
        list.Add(NotifyConst.SharePos);

        return list;
    }
        
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.NetPushNewMessage:
                notification.Receive<List<ChatPack>>(Handle_NetPushNewMessage);
                break;

            case NotifyConst.NetChannelListInit:
                notification.Receive<List<ChannelInfo>>(Handle_NetChannelListInit);
                break;

            case NotifyConst.NetChannerMemberResp:
                notification.Receive<GetChannelUsersResp>(Handle_NetChannerMemberResp);
                break;

            case NotifyConst.ShareFightReport:
                notification.Receive<Mail>(Handle_ShareFightReport);
                break;
            case NotifyConst.SharePos:
                notification.Receive<Vector2>(Handle_SharePos);
                break;
        }
    }

    void Handle_SharePos(Vector2 pos)
    {
        string posInfo = MapDataUtil.HandlePosInfo(pos);

        string result = UIUtil.XLAT("ShareCoordinates");
        // Example: pos (86, 34) gives "86:34", the same colon form that ChatClickText parses back
        // into a position.
        string posCoord = string.Format("{0}:{1}",pos.x,pos.y);
        result = string.Format(result, posInfo, posCoord);


        BaseProxy<ChatProxy>.Instance.Send_SendChatReq(result , 110);
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Share_Complete_Tips"));
    }

    void Handle_ShareFightReport(Mail mail)
    {
        if (mail == null) {
            return;
        }
        // The mail is encoded with ChatMgr.MailToBase64 and sent as an MSG_SPY_REPORT message.
        string source = ChatMgr.MailToBase64(mail);
        BaseProxy<ChatProxy>.Instance.Send_SendChatReq(source,ChatType.MSG_SPY_REPORT);
    }

    void Handle_NetChannerMemberResp(GetChannelUsersResp resp)
    {
        if (resp == null) {
            return;
        }

        Debuger.Log("\t===id->"+resp.id +"num->"+resp.players.Count);
    }

    void Handle_NetChannelListInit(List<ChannelInfo> list)
    {
        if (list == null) {
            return;
        }
        Singleton<ChatDataCenter>.Instance.ChannelListInit(list);
    }

    void Handle_NetPushNewMessage(List<ChatPack> list)
    {
        if (list == null) {
            return;
        }

        // Ignored senders are skipped one at a time, so the rest of the batch is still stored.
        for (int i = 0; i < list.Count; i++)
        {
            var x = list[i];
            
            int senderId = x.pid; 
            if (Singleton<ChatMgr>.Instance.IsPlayerIgnored(senderId))
            {
                //如果是被屏蔽的用户直接跳过
                continue;
            }

            SetInRecord(x);
        }
    }

    //发送翻译开关的通知
    public void OnTranslateSwitch() 
    {
        BaseMediator<ChatMainMediator,ChatMainWindow>.Instance.OnTranslateSwitch();
    }
        
    void SetInRecord(ChatPack x)
    {
        // Storing comes first, so both notifications read a queue that already holds this pack.
        Singleton<ChatDataCenter>.Instance.SetInRecord(x.id, x);

        // Only the brief view is limited to the current channel here. The main view gets every
        // channel id and filters it itself in OnRecvMsg.
        if (x.id == ChatMgr.Instance.CurChannelId)
        {
            AppFacade.Instance.SendNotification(NotifyConst.ChatBriefViewRecvMsg);
        }
        AppFacade.Instance.SendNotification<int>(NotifyConst.ChatMainRecvMsg, x.id);
    }
}
