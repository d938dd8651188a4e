/*
 * Network layer for research. It registers a handler for each request and response pair and for
 * the tech-info push. Each Send method targets the university id from TechMgr and sends on the
 * game connection. The handlers then refresh the open tech views through their mediators. The push
 * handler and the tech list handler first write the received TechInfo into TechMgr, then redraw.
 * The immediate-research flag travels from request to response through SystemTipsDataMgr.
 */
using SoltaTo.PB.Proto;


public class TechProxy:BaseProxy<TechProxy>
{
    public TechProxy() : base()
    {
        
    }

    public override void OnRegister()
    {
        AddMapping<TechListReq, TechListResp>(HandleTechListResp);
        AddMapping<ResearchTechReq, ResearchTechResp>(HandleResearchTechResp);
        AddMapping<ResearchAtOnceReq, ResearchAtOnceResp>(HandleResearchAtOnceResp);
        AddMapping<UseItemOfSpeedUpResearchReq, UseItemOfSpeedUpResearchResp>(HandleUseItemOfSpeedUpResearchResp);
        AddPushListen<PushTechInfo>(HandPushTechInfo);
    }

    public void SendTechListReq(int tree)
    {
        TechListReq req = new TechListReq();
        req.tree_id = tree;
        // The university id is looked up again on each send, so a university built later is picked
        // up.
        req.build_id = TechMgr.Instance.GetResearBuildId();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleTechListResp(TechListResp resp)
    {
        // Data is written into TechMgr before the refresh, because the tree view reads from
        // TechMgr.
        TechMgr.Instance.UpdateTechesData(resp.teches);

        TechTreeMediator.Instance.RefreshView();
    }

    //研究科技协议
    public void SendResearchTechReq(int techId, bool atOnce)
    {
        ResearchTechReq req = new ResearchTechReq();
        req.build_id = TechMgr.Instance.GetResearBuildId();
        req.tech_id = techId;
        req.is_at_once = atOnce;
        // The flag is stored outside the request so the response handler can read it. A second
        // request sent before the response overwrites it.
        SystemTipsDataMgr.Instance.isResearchTechAtOnce = atOnce;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleResearchTechResp(ResearchTechResp resp)
    {
        TechMainMediator.Instance.RefreshView();
        TechTreeMediator.Instance.RefreshView();
        TechResearchDetailMediator.Instance.RefreshView();

        if (SystemTipsDataMgr.Instance.isResearchTechAtOnce)
        {
            // Only research finished immediately triggers the completion tips, with the TechInfo
            // from the response.
            AppFacade.Instance.SendNotification<TechInfo>("finish_tech_at_once_tips", resp.tech_info);
        }
    }

    //  立即完成协议， 该协议只在科技研究的过程中有用，
    //  该协议发送时， 需要统一的将建筑id转换成有研究所的建筑id
    public void SendResearchAtOnceReq(int techId)
    {
        ResearchAtOnceReq req = new ResearchAtOnceReq();
        req.build_id = TechMgr.Instance.GetResearBuildId();
        req.tech_id = techId;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleResearchAtOnceResp(ResearchAtOnceResp resp)
    {
        TechMainMediator.Instance.RefreshView();
        TechTreeMediator.Instance.RefreshView();
        TechResearchDetailMediator.Instance.RefreshView();
    }

    // 加速协议，
    // 使用itemId物品对科技进行加速，其中加速数量为count @param 研究科技的id(在技能树中找到) @param {param 使用的物品id(在背包中查询到) @param 使用的物品数量}
    public void SendUseItemOfSpeedUpResearchReq(int techId, int itemId, int count)
    {
        UseItemOfSpeedUpResearchReq req = new UseItemOfSpeedUpResearchReq();
        req.build_id = TechMgr.Instance.GetResearBuildId();
        req.tech_id = techId;
        req.item_info = new ItemsField();
        req.item_info.item_id = itemId;
        req.item_info.count = count;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleUseItemOfSpeedUpResearchResp(UseItemOfSpeedUpResearchResp resp)
    {
        TechMainMediator.Instance.RefreshView();
        TechTreeMediator.Instance.RefreshView();
        TechResearchDetailMediator.Instance.RefreshView();
    }

    private void HandPushTechInfo(PushTechInfo push)
    {
        //服务器主动推送科技信息， 需要通知界面刷新
        TechMgr.Instance.UpdateTechesData(push.teches);

        TechMainMediator.Instance.RefreshView();
        TechTreeMediator.Instance.RefreshView();
        TechResearchDetailMediator.Instance.RefreshView();
        // A push is the only path that also refreshes the to-research view.
        TechToResearchMediator.Instance.RefreshView();
    }
}
