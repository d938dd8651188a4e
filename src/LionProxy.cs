/*
 * Connects the lion network messages to the lion data and the lion windows. OnRegister binds each
 * request type to its response handler and subscribes to three push types. The Send methods build
 * requests, most of them for the current lion id held by LionDataCenter. Handlers that carry data
 * write it into LionDataCenter first, then refresh the lion mediators, whose refresh methods check
 * for an open view themselves. Level-up and quick-buy updates go out as facade notifications.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class LionProxy : BaseProxy<LionProxy>
{
    public LionProxy() : base()
    {
    }
    public override void OnRegister()
    {
        // Each mapping pairs a request type with the handler that receives its response.
        AddMapping<LionListReq, LionListRsp>(HandleLionListRsp);
        AddMapping<LionRenameReq, LionRenameRsp>(HandleLionRenameRsp);
        AddMapping<LionUpgradeSkillReq, LionUpgradeSkillRsp>(HandleLionUpgradeSkillRsp);
        AddMapping<LionResetSkillReq, LionResetSkillRsp>(HandleLionResetSkillRsp);
        AddMapping<LionChangecharacterReq, LionChangecharacterResp>(HandleLionChangecharacterResp);
        AddMapping<LionUseFreeExpReq, LionUseFreeExpResp>(HandleLionUseFreeExpResp);
        AddMapping<LionAttrReq, LionAttrResp>(HandleLionAttrResp);

        AddPushListen<LionInfoChangePush>(HandleLionInfoChangePush);
        AddPushListen<LionSkillInfoChangePush>(HandleLionSkillInfoChangePush);
        AddPushListen<LionUpgradePush>(HandleLionUpgradePush);
    }

    public event global::Callback OnInfoChange;

    void HandleLionSkillInfoChangePush(LionSkillInfoChangePush push)
    {
        Singleton<LionDataCenter>.Instance.UpdateLionSkill(push);
    }

    /// <summary>
    /// Refreshes the main window. Then, if the stored quick-buy message is for lion experience or
    /// lion power, it sends an update for that window. Level and exp come from the push, while max
    /// exp and power come from the stored current lion.
    /// </summary>
    void HandleLionInfoChangePush(LionInfoChangePush push)
    {
        Singleton<LionDataCenter>.Instance.UpdateLionData(push);
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();

        LionData data = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (data == null)
        {
            return;
        }
        // With no stored quick-buy message there is nothing to update.
        if (Singleton<QuickBuyUseDataMgr>.Instance.msg == null) { return; }
        if (Singleton<QuickBuyUseDataMgr>.Instance.msg.subType == QuickBuyUseSubType.lion)
        {
            QuickBuyMsgBody msgBody = new QuickBuyMsgBody(QuickBuyUseSubType.lion, true);
            msgBody.lvlUpVO.Init(push.level, push.exp, data.MaxExp);
            AppFacade.Instance.SendNotification<QuickBuyMsgBody>("update_quickbuyuse_window", msgBody);
        }
        else if (Singleton<QuickBuyUseDataMgr>.Instance.msg.subType == QuickBuyUseSubType.lionPower)
        {
            QuickBuyMsgBody msgBody = new QuickBuyMsgBody(QuickBuyUseSubType.lionPower, false);
            msgBody.ownNum = data.Power;
            AppFacade.Instance.SendNotification<QuickBuyMsgBody>("update_quickbuyuse_window", msgBody);
        }
    }

    /// <summary>
    /// Called from the confirmation callback in LionSkillUpgradeMediator.ResetClick, with the skill
    /// id taken at click time.
    /// </summary>
    public void SendLionResetSkillReq(int skillId=0)
    {
        LionResetSkillReq req = new LionResetSkillReq();
        req.lion_id = Singleton<LionDataCenter>.Instance.CurLionId;
        req.skill_id = skillId;
        SendRequest(req);
    }

    /// <summary>
    /// Nothing is written to LionDataCenter here; the three windows redraw from the data it already
    /// holds.
    /// </summary>
    void HandleLionResetSkillRsp(LionResetSkillRsp resp)
    {
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
        BaseMediator<LionSkillMediator, LionSkillWnd>.Instance.RefreshView();
        BaseMediator<LionSkillUpgradeMediator, LionSkillUpgradePopup>.Instance.RefreshView();
    }

    public void SendLionChangeRoleReq(int targetRole=0)
    {
        LionChangecharacterReq req = new LionChangecharacterReq();
        req.lion_id = Singleton<LionDataCenter>.Instance.CurLionId;
        req.character_id = targetRole;
        SendRequest(req);
    }

    /// <summary>
    /// The new character id goes straight to the main window without being stored in
    /// LionDataCenter.
    /// </summary>
    void HandleLionChangecharacterResp(LionChangecharacterResp resp)
    {
        if (resp == null)
        {
            return;
        }
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshCurrentRole(resp.character_id);
    }

    public void SendUseFreeExpReq()
    {
        LionUseFreeExpReq req = new LionUseFreeExpReq();
        req.lion_id = Singleton<LionDataCenter>.Instance.CurLionId;
        SendRequest(req);
    }

    void HandleLionUseFreeExpResp(LionUseFreeExpResp resp)
    {
        if (resp == null)
        {
            return;
        }
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
    }

    /// <summary>
    /// targetLevel is the absolute level wanted; the skill upgrade popup sends the current level
    /// plus one.
    /// </summary>
    public void SendLionUpgradeSkillReq(int skillId,int targetLevel)
    {
        LionUpgradeSkillReq req = new LionUpgradeSkillReq();
        req.lion_id = Singleton<LionDataCenter>.Instance.CurLionId;
        req.skill_id = skillId;
        req.level = targetLevel;
        SendRequest(req);
    }

    /// <summary>
    /// The skill is updated before the refreshes, so the windows draw the new level.
    /// </summary>
    void HandleLionUpgradeSkillRsp(LionUpgradeSkillRsp resp)
    {
        Singleton<LionDataCenter>.Instance.UpdateSkill(resp);
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
        BaseMediator<LionSkillMediator, LionSkillWnd>.Instance.RefreshView();
        BaseMediator<LionSkillUpgradeMediator, LionSkillUpgradePopup>.Instance.RefreshView();
    }

    public void SendLionRenameReq(string newName)
    {
        LionRenameReq req = new LionRenameReq();
        req.name = newName;
        req.lion_id = Singleton<LionDataCenter>.Instance.CurLionId;
        SendRequest(req);
    }

    /// <summary>
    /// Stores the new name, redraws the main window and asks the rename mediator to close its
    /// popup.
    /// </summary>
    void HandleLionRenameRsp(LionRenameRsp resp)
    {
        Singleton<LionDataCenter>.Instance.UpdateLionName(resp.lion_id, resp.name);
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
        BaseMediator<LionRenameMediator, LionRenamePopup>.Instance.OnRenameResp();
    }

    public void SendLionListReq()
    {
        LionListReq req = new LionListReq();
        SendRequest(req);

    }

    /// <summary>
    /// Only the first list after start or after Clear changes the data, because InitLionData
    /// ignores later ones; the window still refreshes each time.
    /// </summary>
    void HandleLionListRsp(LionListRsp resp)
    {
        Singleton<LionDataCenter>.Instance.InitLionData(resp.lion_list);
        BaseMediator<LionMainMediator, LionMainWnd>.Instance.RefreshView();
    }

    /// <summary>
    /// Compares the stored level of the current lion with the pushed level and announces the level
    /// right after the stored one. Example: stored 4 and pushed 6 sends OnLionLvUp with 5. An equal
    /// or lower pushed level sends nothing.
    /// </summary>
    void HandleLionUpgradePush(LionUpgradePush push)
    {
        LionData data = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (data == null)
        {
            return;
        }
        int oldLevel = data.level;
        if (oldLevel < push.level)
        {
            AppFacade.Instance.SendNotification("OnLionLvUp", oldLevel+1);
        }
    }

    /// <summary>
    /// Asks for the attributes of the given player id, not of the current lion; the response goes
    /// to the attribute window mediator.
    /// </summary>
    public void SendLionAttrReq(int pid)
    {
        var req = new LionAttrReq();
        req.player_id = pid;
        SendRequest(req);
    }

    void HandleLionAttrResp(LionAttrResp resp)
    {
        BaseMediator<LionAttrMediator, LionAttrWindow>.Instance.OnResp(resp);
    }
}
