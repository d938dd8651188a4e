/*
 * Chat network proxy: OnRegister pairs each chat request type with its response handler and
 * subscribes to new-message pushes. The Send_ methods build a request, usually from a channel id,
 * and send it. Handlers that check a payload log and stop when it is null; otherwise they forward
 * it as a named notification through AppFacade.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
/// <summary>
/// Chat proxy.
/// </summary>
public class ChatProxy : BaseProxy<ChatProxy> {
    public override void OnRegister () {
        base.OnRegister ();
        AddMapping<GetChatChannelReq,GetChatChannelResp>(HandleGetChatChannelResp);
        AddMapping<GetChannelUsersReq,GetChannelUsersResp>(HandleGetChannelUsersResp);
        AddMapping<EnterChannelReq,EnterChannelResp>(HandleEnterChannelResp);
        AddMapping<QuitChannelReq, QuitChannelResp>(HandleQuitChannelResp);
        AddMapping<SendChatReq, SendChatResp>(HandleSendChatResp);
        AddPushListen<ChatMessagePush>(HandleChatMessagePush);
    }

    /// <summary>
    /// The channel id comes from ChatMgr's current channel, not from a parameter.
    /// </summary>
    public void Send_SendChatReq(string content,int type = 101) {
        SendChatReq req = new SendChatReq();
        req.id = Singleton<ChatMgr>.Instance.CurChannelId;
        req.type = type;
        req.message = content;
        SendRequest(req);
    }

    void HandleSendChatResp(SendChatResp resp) {
    }
    /// <summary>
    /// Only the packs list is forwarded, not the whole push.
    /// </summary>
    void HandleChatMessagePush (ChatMessagePush push) {
        if(push.packs == null){
            Debuger.LogError("ChatMessagePush packs is null");
            return;
        }

        AppFacade.Instance.SendNotification("NetPushNewMessage", 
           push.packs);
    }

    public void Send_QuitChannelReq(int id) {
        QuitChannelReq quitChannelReq = new QuitChannelReq();
        quitChannelReq.id = id;
        SendRequest(quitChannelReq);
    }

    void HandleQuitChannelResp (QuitChannelResp resp) {
    }

    public void Send_EnterChannelReq (int id) {
        EnterChannelReq req = new EnterChannelReq ();
        req.id = id;
        SendRequest (req);
    }
    void HandleEnterChannelResp (EnterChannelResp resp) {

    }

    public void Send_GetChannelUsersReq (int id) {
        GetChannelUsersReq req = new GetChannelUsersReq ();
        req.id = id;
        SendRequest (req);
    }
    void HandleGetChannelUsersResp (GetChannelUsersResp resp) {
        if(resp.players == null) {
            Debuger.LogError("GetChannelUsersResp players is null");
            return;
        }

        // Unlike the other handlers, this forwards the whole response rather than one of its
        // lists.
        AppFacade.Instance.SendNotification("NetChannerMemberResp",resp);
    }

    /// <summary>
    /// Takes no id; the response's my_channel_list goes out as NetChannelListInit.
    /// </summary>
    public void Send_GetChatChannelReq () {
        GetChatChannelReq req = new GetChatChannelReq ();
        SendRequest (req);
    }
    void HandleGetChatChannelResp (GetChatChannelResp resp) {
        if(resp.my_channel_list == null) {
            Debuger.LogError("GetChatChannelResp my_channel_list is null");
            return;
        }

        AppFacade.Instance.SendNotification("NetChannelListInit", resp.my_channel_list);
    }
}
