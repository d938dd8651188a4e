/*
 * Handles the player's hero and lord network traffic: it sends rank and attribute queries, stores
 * returned or pushed attributes in data centers, and turns short-info pushes into UI
 * notifications. Each short-info push is compared against the stored user info, so level-ups and
 * union joins or leaves raise their own notifications. The very first push is the exception: it
 * only seeds the data. A pending quick-buy message with sub type 1111 is also refreshed with the
 * new level and experience.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

//玩家英雄
public class HeroProxy : BaseProxy<HeroProxy>
{
    /// <summary>
    /// True until the first PushShortInfo has been processed. That first push stores the info
    /// without raising the level-up or union notifications.
    /// </summary>
    private bool bFirst = true;

    public HeroProxy()
        : base()
    {
    }

	public override void OnRegister()
	{
        base.OnRegister();
        // Attribute responses go to HandleAttributeResp, while attribute and short-info pushes
        // arrive without any request.
        AddMapping<AttributeReq, AttributeResp>(HandleAttributeResp);
        AddPushListen<PushAttributes>(HandlePushAttributes);
        AddPushListen<PushShortInfo>(HandlePushShortInfo);
	}

    #region ReqRespone
    /// <summary>
    /// 发送排行榜城堡等级请求
    /// </summary>
    public void SendRankChartLordReq(int type)
    {
        RankChartLordReq req = new RankChartLordReq();
        req.type = type;
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleRankChartLordResp(RankChartLordResp resp)
    {

    }
    /// <summary>
    /// 发送排行榜联盟等级的请求
    /// </summary>
    public void SendRankChartUnionReq(int type)
    {
        RankChartUnionReq req = new RankChartUnionReq();
        req.type = type;
        SendRequest(req, ConnectType.Game, true);
    }
    public void HandleRankChartUnionResp(RankChartUnionResp resp)
    {

    }
    /// <summary>
    /// 发送查询英雄属性 
    /// </summary>
    public void SendQueryHeroAttrReq(List<int> indexLst)
    {
        AttributeReq req = new AttributeReq();
        for (int i = 0; i < indexLst.Count; i++)
        {
            // Each requested index is copied into the request's attribute id list. An empty list
            // sends a request with no ids.
            req.attribute_ids.Add(indexLst[i]);
        }
        SendRequest(req, ConnectType.Game, true);
    }
    private void HandleAttributeResp(AttributeResp resp)
    {
        // A null or empty attribute list is logged and ignored, so no query_hero_attr notification
        // is sent.
        if (resp.attrs == null)
        {
            Debuger.LogError("HeroProxy HandleQueryHeroAttrResp() resp attrs is null!");
            return;
        }
        if (resp.attrs.Count == 0)
        {
            Debuger.LogError("HeroProxy HandleQueryHeroAttrResp() resp count is 0!");
            return;
        }
        Singleton<LordDataCenter>.Instance.UpdateHeroAttrDic(resp.attrs);

        AppFacade.Instance.SendNotification("query_hero_attr");
    }

    //玩家等级，基本信息推送
    private void HandlePushShortInfo(PushShortInfo resp)
    {
        Debuger.Log("HandlePushShortInfo处理推送");
        if (resp.info == null)
        {
            Debuger.LogError("HeroProxy HandlePushShortInfo() resp.info is null!");
            return;
        }
        bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(resp.info.id);
        if (isSelf)
        {
            // Experience is forwarded for the player's own info before the first-push check, so it
            // is also sent on the first push.
            AppFacade.Instance.SendNotification("update_lord_exp", resp.info.exp, resp.info.max_exp);
        }

        //第一次接受此协议，不必走特效
        if (bFirst)
        {
            Singleton<UserDataMgr>.Instance.UpdateUserInfo(resp.info);
            AppFacade.Instance.SendNotification("update_lord_icon_data");

            bFirst = false;
            return;
        }

        //帮派变化特效
        int old_union_id = Singleton<UserDataMgr>.Instance.UnionID;

        // The old level and union id are read before UpdateUserInfo, because the comparisons below
        // need the previous values.
        int old_lv = Singleton<UserDataMgr>.Instance.Level;
        Singleton<UserDataMgr>.Instance.UpdateUserInfo(resp.info);

        if (old_lv < resp.info.level)
        {
            // The popup gets the first newly reached level: going from level 5 to level 7 passes
            // 6.
            AppFacade.Instance.SendNotification("player_yograde_mag_popup", old_lv + 1);
            
            AppFacade.Instance.SendNotification("LORD_LEVEL_UP");
        }

        if (old_union_id == 0 && resp.info.union_id != 0)
        {
            AppFacade.Instance.SendNotification("JION_UNION");
        }
        // This else pairs only with the leave check. Every other case, including joining and no
        // change, resets the invite count and refreshes the union notice.
        if (old_union_id != 0 && resp.info.union_id == 0)
        {
            AppFacade.Instance.SendNotification("LEAVE_UNION");
        }
        else
        {
            Singleton<UnionHelper>.Instance.beInvitedNum = 0;
            AppFacade.Instance.SendNotification("refresh_union_notice");
        }

        AppFacade.Instance.SendNotification("update_lord_icon_data");

        #region 一件使用的处理
        if (Singleton<QuickBuyUseDataMgr>.Instance.msg == null)
        {
            return;
        }
        ShortPlayer player = resp.info;
        // Only a pending quick-buy of sub type 1111 receives the new level, exp and max exp.
        if (Singleton<QuickBuyUseDataMgr>.Instance.msg.subType == 1111)
        {
            QuickBuyMsgBody body = new QuickBuyMsgBody(1111, true);
            body.lvlUpVO.Init(player.level, player.exp, player.max_exp);
            AppFacade.Instance.SendNotification<QuickBuyMsgBody>("update_quickbuyuse_window", body);
        }
        #endregion
    }

    //军队属性数据推送
    private void HandlePushAttributes(PushAttributes resp)
    {
        // Pushed attributes go to ServerDataMgr, unlike query results, which go to LordDataCenter.
        // Both raise the same query_hero_attr notification.
        Singleton<ServerDataMgr>.Instance.UpdateHeroAttrDic(resp.attrs);

        AppFacade.Instance.SendNotification("query_hero_attr");
    }
    #endregion ReqRespone
}
