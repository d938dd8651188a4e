/*
 * Client side of the mail protocol: OnRegister maps each request type to the handler for its
 * response and subscribes to two pushes. Send methods build a request and send it over the game
 * connection; handlers write results into the MailDataCenter singleton and then refresh the mail
 * entry view, or pass the outcome on as a notification for the compose mediator or reward window.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class MailProxy : BaseProxy<MailProxy>
{
    public MailProxy()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // Each mapping routes a response of the second type to the named handler.
        AddMapping<QueryRemindReq, QueryRemindResp>(HandleQueryRemindResp);
        AddMapping<FetchMailReq, FetchMailResp>(HandleFetchMailResp);
        AddMapping<DeleteMailReq, DeleteMailResp>(HandleDeleteMailResp);
        AddMapping<ReadMailReq, ReadMailResp>(HandleReadMailResp);
        AddMapping<ReceiveAttachmentReq, ReceiveAttachmentResp>(HandleRecvAttachmentResp);
        AddMapping<PlayerMailReq, PlayerMailResp>(HandleChatResp);
        AddMapping<SendUnionMailReq, SendUnionMailResp>(HandleSendUnionEmailResp);
        AddPushListen<NotificationEvent>(HandleMailNotifyPush);
        AddPushListen<NotificationNewMail>(HandleNewMailNotifyPush);
    }

    //请求各类未读情况
    public void SendQueryRemindReq()
    {
        QueryRemindReq req = new QueryRemindReq();
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleQueryRemindResp(QueryRemindResp resp)
    {
        if (resp == null)
            return;

        Singleton<MailDataCenter>.Instance.NetInitUnread(resp.remind);
    }

    //请求邮件列表
    //type为邮件类型  client_count表示本地存储的邮件数量
    public void SendFetchMailReq(int type,int clientCount = 0)
    {
        FetchMailReq req = new FetchMailReq();
        req.type = type;
        // Reports how many mails of this type the client already holds; callers that pass nothing
        // report 0.
        req.client_count = clientCount;
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleFetchMailResp(FetchMailResp resp)
    {
        Singleton<MailDataCenter>.Instance.NetInitMails(resp);

        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.RefreshView();
    }
    private void HandleNewMailNotifyPush(NotificationNewMail push)
    {
        // The mail is stored before the tip notification and the list refresh, so both run against
        // the updated data.
        Singleton<MailDataCenter>.Instance.NetNewMail(push.mail_envelope);

        AppFacade.Instance.SendNotification("new_mail_tips", push.mail_envelope);

        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.RefreshView();
        
    }

    //删除邮件 
    public void SendDeleteMailReq(List<int> mail_ids,int clientCount)
    {
        // An empty id list returns without sending anything.
        if (mail_ids.Count == 0)
            return;

        DeleteMailReq req = new DeleteMailReq();
        req.mail_ids.AddRange(mail_ids);
        // The response's tail_mails are handed to DeleteMail together with the deleted ids.
        req.client_count = clientCount;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleDeleteMailResp(DeleteMailResp resp)
    {
        var mailIds = resp.mail_ids;
        // A response with no ids changes nothing and skips the refresh.
        if (mailIds == null || mailIds.Count == 0)
            return;

        Singleton<MailDataCenter>.Instance.DeleteMail(mailIds, resp.tail_mails);
        
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.RefreshView();
    }

    public void SendReadMailReq(List<int> mail_ids)
    {
        if (mail_ids.Count == 0)
            return;

        ReadMailReq req = new ReadMailReq();
        req.mail_ids.AddRange(mail_ids);
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleReadMailResp(ReadMailResp resp)
    {
        var mailIds = resp.mail_ids;
        if (mailIds == null || mailIds.Count == 0)
            return;
        // The category for read marking comes from MailMgr, whereas the attachment handler takes
        // it from the entry mediator.
        var category = Singleton<MailMgr>.Instance.GetCurCategory();
        Singleton<MailDataCenter>.Instance.ReadMail(category, mailIds);
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.RefreshView();
    }
    
    //发送聊天信息
    public void SendSendChatReq(List<string> names,string message)
    {
        PlayerMailReq req = new PlayerMailReq();
        req.names.AddRange(names);
        req.message = message;
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleChatResp(PlayerMailResp resp)
    {
        List<string> nameList = resp.failed_names;
        // A missing list sends no notification; otherwise the result is true only when no name
        // failed, so one failed name out of three reports false.
        if (nameList == null)
            return;
        AppFacade.Instance.SendNotification("NetSendPlayerMailResult", nameList.Count == 0);
    }
    
    //领取附件
    public void SendReceiveAttachmentReq(List<int> mail_ids)
    {
        ReceiveAttachmentReq req = new ReceiveAttachmentReq();
        req.mail_ids.AddRange(mail_ids);
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleRecvAttachmentResp(ReceiveAttachmentResp resp)
    {
        if (resp == null)
            return;
        var mailIds = resp.mail_ids;
        if (mailIds == null || mailIds.Count == 0)
            return;
        // Receiving attachments also marks the mails read; the reward window opens afterwards only
        // when the reward has at least one item.
        Singleton<MailDataCenter>.Instance.RecvAndReadMail(BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.CurCategory, mailIds);
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.RefreshView();
        
        if (resp.reward == null || resp.reward.items == null || resp.reward.items.Count == 0)
        {
            return;
        }
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", resp.reward.items);
    }

    private void HandleMailNotifyPush(NotificationEvent push)
    {
    }
    
    //发送联盟邮件
    public void SendSendUnionEmailReq(int rx,string conent)
    {
        SendUnionMailReq req = new SendUnionMailReq();
        // post_id carries the rank threshold that MailWriteMediator chose when opening the union
        // window.
        req.post_id = rx;
        req.content = conent;
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleSendUnionEmailResp(SendUnionMailResp rsp)
    {
        // num is forwarded unchanged; the compose mediator treats a value above 0 as success and
        // shows it in its message.
        AppFacade.Instance.SendNotification("NetSendUnionMailResult", rsp.num);
    }
}
