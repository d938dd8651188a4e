/*
 * Sends the two PVE stage requests and handles their replies. The list reply refreshes
 * PVEStageDataMgr, unless a march is running, and then announces new select data. The battle
 * request sends the chosen stage and every flag soldier with a selected count. The battle reply
 * starts the march and hands the result to the data manager.
 */
using PureMVC.Interfaces;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using System.Linq;

public class PVEStageProxy : BaseProxy<PVEStageProxy>
{

    /// <summary>
    /// Stage ID taken when the battle request is sent, so the reply uses that stage even if
    /// fightStageID changes in the meantime.
    /// </summary>
    private int curStageID = 0;  

    // 结果界面
    PveStageResultVO vo = new PveStageResultVO();
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<PVEStageListReq, PVEStageListResp>(HandlePVEStageListResp);
        AddMapping<PVEStageBattleReq, PVEStageBattleResp>(HandlePVEStageBattleResp);
    }

    public void SendPVEStageListReq()
    {
        PVEStageListReq req = new PVEStageListReq();
        SendRequest(req,ConnectType.Game, true);
    }

    private void HandlePVEStageListResp(PVEStageListResp resp)
    {
        // While marching, stored stars and the remaining count are left unchanged, but the
        // select-data notification still goes out.
        if (!SingletonMB<PVEStageDataMgr>.Instance.isMarching)
        {
            SingletonMB<PVEStageDataMgr>.Instance.ResetStarData(resp.info);
            SingletonMB<PVEStageDataMgr>.Instance.RemainNum = resp.remain_num;
        }
        AppFacade.Instance.SendNotification(PVEStageNotifyPublic.UpdatePVESelectData);
    }

    public void SendPVEStageBattleReq()
    {
        PVEStageBattleReq req = new PVEStageBattleReq();
        // Deferred query: it runs when AddRange enumerates it, keeping only soldiers whose
        // SelectNum is above zero.
        var enumerable = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic.Where(x => x.Value.SelectNum > 0).
             Select(x => new SoldierInfo()
             {
                 id = x.Value.ServerID,
                 cfg_id = x.Key,
                 num = x.Value.SelectNum,
                 soldier_state = SoldierInfo.Soldier_State.FLAG
             });
        req.id = SingletonMB<PVEStageDataMgr>.Instance.fightStageID;
        curStageID = SingletonMB<PVEStageDataMgr>.Instance.fightStageID;
        req.soldiers.AddRange(enumerable);
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandlePVEStageBattleResp(PVEStageBattleResp resp)
    {
        AppFacade.Instance.SendNotification(PVEStageNotifyPublic.MessagePVEStageAttack);
        // The same vo instance is filled on every reply, so earlier holders of it see the new
        // values.
        vo.result = resp.result;
        vo.star = resp.star;
        vo.hurt_num = resp.hurt_num;
        vo.hurt_percent = resp.hurt_percent;
        vo.items = resp.items;
        SingletonMB<PVEStageDataMgr>.Instance.ShowPveStageResultWindow(curStageID,vo, resp);
    }
}
