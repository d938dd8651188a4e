/*
 * Sends the lord talent and active skill requests to the game server and applies the replies.
 * Talent replies write into LordTalentDataCenter, then either notify the mediator directly or
 * request the talent list again. Within this class, only the list reply stores the full tree and
 * sends update_lord_talent_server_data. The study, reset and activate requests read curGroupID
 * from the data center, so it must be set before those calls. Active skill replies and pushes are
 * broadcast through GlobalEventMgr rather than as PureMVC notifications.
 */
using SoltaTo.PB.Proto;

public class LordTalentProxy : BaseProxy<LordTalentProxy>
{
    public const string show_lord_talent_detail_window = NotifyPublic.SHOW_LORD_TALENT_DETAIL_WINDOW;
    public const string study_lord_talent_result = NotifyPublic.STUDY_LORD_TALENT_RESULT;
    private bool isReset;
    /// <summary>
    /// Last skill id sent by SendUserActiveSkillReq, paired with the reply when it is broadcast; if
    /// several requests overlap, each reply carries whichever id was sent last.
    /// </summary>
    private int useSkillID;
    public LordTalentProxy()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // Each mapping ties a request type to the handler invoked with its matching response type;
        // registration happens in OnRegister, so replies before registration have no handler.
        AddMapping<TalentListReq,TalentListResp>(HandleQueryTalentListResp);
        AddMapping<TalentStudyReq,TalentStudyResp>(HandleTalentStudyResp);
        AddMapping<TalentResetReq,TalentResetResp>(HandleTalentResetResp);
        AddMapping<TalentActivateReq,TalentActivateResp>(HandleTalentActivateResp);
        AddMapping<TalentUnlockGroupReq,TalentUnlockGroupResp>(HandleTalentUnlockGroupResp);
        AddPushListen<TalentTechPush>(HandleTalentTechPush);

        AddMapping<EnableActiveSkillLstReq,EnableActiveSkillLstResp>(HandleEnableActiveSkillLstResp);
        AddMapping<UserActiveSkillReq,UserActiveSkillResp>(HandleUserActiveSkillResp);
        AddPushListen<SkillFinishPush>(HandleSkillFinishPush);
    }

    /// <summary>
    /// 请求天赋列表
    /// </summary>
    public void SendQueryTalentListReq()
    {
        TalentListReq req = new TalentListReq();
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 请求天赋列表返回
    /// </summary>
    private void HandleQueryTalentListResp(TalentListResp resp)
    {
        // A reply with active_group_id 0 or no tree list changes nothing and sends no update, so
        // the mediator will not build or refresh the window.
        if (resp.active_group_id != 0 && resp.tree_list != null)
        {
            Singleton<LordTalentDataCenter>.Instance.activeGroupID = resp.active_group_id;
            Singleton<LordTalentDataCenter>.Instance.UpdateTalentListData(resp.tree_list);  
            // This is what makes the mediator push or refresh the talent window.
            AppFacade.Instance.SendNotification("update_lord_talent_server_data");
        }

    }

    /// <summary>
    /// 研究技能
    /// </summary>
    public void SendTalentStudyReq(int id,int level)
    {
        TalentStudyReq req = new TalentStudyReq();
        // The study applies to the group currently selected in the data center.
        req.group_id = Singleton<LordTalentDataCenter>.Instance.curGroupID;
        req.tech_id = id;
        req.level = level;
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 研究天赋技能返回
    /// </summary>
    private void HandleTalentStudyResp(TalentStudyResp resp)
    {
        // A returned level of 0 is treated as no study result: nothing is stored and the list is
        // not refreshed.
        if (resp.level == 0) {
            return;
        }
        Singleton<LordTalentDataCenter>.Instance.studyTalentID = resp.tech_id;
        Singleton<LordTalentDataCenter>.Instance.studyTalentLevel = resp.level;
        // Sent before the list request, so the window updates remaining points ahead of the full
        // data refresh.
        AppFacade.Instance.SendNotification("study_lord_talent_result");
        SendQueryTalentListReq();
    }

    /// <summary>
    /// 请求重置
    /// </summary>
    public void SendTalentResetReq()
    {
        TalentResetReq req = new TalentResetReq();
        req.group_id = Singleton<LordTalentDataCenter>.Instance.curGroupID;
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 请求重置返回
    /// </summary>
    private void HandleTalentResetResp(TalentResetResp resp)
    {
        // The group id returned by the server becomes the current group, then a list request
        // reloads the reset tree.
        Singleton<LordTalentDataCenter>.Instance.curGroupID = resp.group_id;
        SendQueryTalentListReq();
    }

    /// <summary>
    /// 请求激活天赋
    /// </summary>
    public void SendTalentActivateReq()
    {
        TalentActivateReq req = new TalentActivateReq();
        req.group_id = Singleton<LordTalentDataCenter>.Instance.curGroupID;
        SendRequest(req,ConnectType.Game,true);
    }


    /// <summary>
    /// 请求激活天赋返回
    /// </summary>
    private void HandleTalentActivateResp(TalentActivateResp resp)
    {
        Singleton<LordTalentDataCenter>.Instance.curGroupID = resp.group_id;
        // The activated group becomes both current and active; unlike the other talent replies, no
        // list request follows, and only the active group display is updated.
        Singleton<LordTalentDataCenter>.Instance.activeGroupID = resp.group_id;
        AppFacade.Instance.SendNotification("active_lord_talent_resp");
    }

    /// <summary>
    /// 请求解锁新的天赋树
    /// </summary>
    public void SendTalentUnlockGroupReq(int id)
    {
        TalentUnlockGroupReq req = new TalentUnlockGroupReq();
        req.group_id = id;
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 请求解锁新的天赋树返回
    /// </summary>
    private void HandleTalentUnlockGroupResp(TalentUnlockGroupResp resp)
    {
        // The reply content is not read; the new group is picked up by reloading the whole talent
        // list.
        SendQueryTalentListReq();
    }

    /// <summary>
    /// 处理天赋推送
    /// </summary>
    private void HandleTalentTechPush(TalentTechPush push)
    {

    }

    //主动技能模块

    /// <summary>
    /// 请求技能栏列表信息
    /// </summary>
    public void SendEnableActiveSkillLstReq()
    {
        EnableActiveSkillLstReq req = new EnableActiveSkillLstReq();
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 请求技能栏列表信息返回
    /// </summary>
    private void HandleEnableActiveSkillLstResp(EnableActiveSkillLstResp resp)
    {
        // The data center is updated before the notification, so listeners read the new skill
        // list.
        Singleton<LordTalentDataCenter>.Instance.UpdateActiveSkillData(resp);
        AppFacade.Instance.SendNotification("update_initiative_skill_list_info");
    }

    /// <summary>
    /// 请求使用主动技能
    /// </summary>
    public void SendUserActiveSkillReq(int id)
    {
        UserActiveSkillReq req = new UserActiveSkillReq();
        req.skill_id = id;
        useSkillID = id;
        SendRequest(req,ConnectType.Game,true);
    }

    /// <summary>
    /// 请求使用主动技能返回
    /// </summary>
    private void HandleUserActiveSkillResp(UserActiveSkillResp resp)
    {
        // Listeners receive the stored skill id alongside the reply, since the id is only known
        // from the outgoing request.
        Singleton<GlobalEventMgr>.Instance.Broadcast<int,UserActiveSkillResp>("update_initiative_skill_time_info",useSkillID,resp);
    }


    /// <summary>
    /// 处理主动技能推送
    /// </summary>
    private void HandleSkillFinishPush(SkillFinishPush push)
    {
        // Forwards only the skill info from the push under the event name used by listeners.
        Singleton<GlobalEventMgr>.Instance.Broadcast<ActiveSkillInfo>("handle_skill_finishi_push",push.skill_info);
    }
}
