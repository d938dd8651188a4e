/*
 * Sends march-related requests to the game server and reacts to their replies and to server
 * pushes. OnRegister pairs each request type with the handler for its reply and subscribes to
 * three push messages, so it must run before replies can be routed. Attack, rally and camp
 * requests take their troop list from MapMarchDataCenter's flag soldiers that have a selected
 * count above zero, and they attach the current pet id. Results are passed on as named
 * notifications through AppFacade, or broadcast through GlobalEventMgr.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using System.Linq;

namespace SoltaTo.Map
{
    /// <summary>
    /// 进攻相关协议代理类
    /// </summary>
    public class MarchProxy : BaseProxy<MarchProxy>
    {
        /// <summary>
        /// Each AddMapping ties a request type to the handler called with its reply. Each
        /// AddPushListen subscribes to a message the server sends unprompted. GroupToReq gets no
        /// mapping in this method.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();

            AddMapping<DecLineTimeReq, DecLineTimeResp>(HandleDecLineTimeResp);

            AddMapping<RecallReq, RecallResp>(HandleRecallResp);

            AddMapping<MarchQueueInfoReq, MarchQueueInfoResp>(HandleMarchQueueInfoResp);

            AddMapping<QuitEntityReq, QuitEntityResp>(HandleQuitEntityResp);

            AddMapping<ReconReq, ReconResp>(HandleReconResp);

            AddMapping<CampReq, CampResp>(HandleCampResp);

            AddMapping<ConquestReq, ConquestResp>(HandleConquestResp);

            AddMapping<RepatriateGarrisonReq, RepatriateGarrisonResp>(HandleRepatriateResp);
            
            AddPushListen<NewLineResp>(HandleNewLineResp);

            AddPushListen<DestoryLineResp>(HandleDestoryLineResp);

            AddPushListen<PushMarchQueueInfo>(HandlePushMarchQueueInfo);
            
        }

        #region 遣返驻兵

        /// <summary> 发送遣返 </summary>
        public void SendRepatriateReq(int BuildID, int PlayerID)
        {
            // Both ids go into the request unchanged and are sent over the game connection, with
            // the same true flag the other senders pass.
            var request = new RepatriateGarrisonReq();

            request.build_id = BuildID;

            request.player_id = PlayerID;
            
            SendRequest(request, ConnectType.Game, true);
        }

        private void HandleRepatriateResp(RepatriateGarrisonResp resp)
        {
            // The reply's fields are not read; listeners only learn that a reply arrived.
            AppFacade.Instance.SendNotification("MsgRepatriateResp");
        }
        #endregion
        #region 加速
        /// <summary>
        /// 发送减少行军时间
        /// </summary>
        public void SendDecLineTimeReq(int lineID, int itemID)
        {
            DecLineTimeReq req = new DecLineTimeReq();

            req.id = lineID;

            req.item_id = itemID;

            Debuger.Log("使用的加速道具的ID：" + itemID);
            
            // The tips notification carrying the item id fires before the request is sent,
            // regardless of the server's answer.
            AppFacade.Instance.SendNotification("item_buy_and_use_tips", itemID);
            
            SendRequest(req, ConnectType.Game, true);
        }

        private void HandleDecLineTimeResp(DecLineTimeResp resp) { }
        #endregion

        #region 召回
        public void SendRecallReq(int lineID, int itemID)
        {
            RecallReq req = new RecallReq();

            req.id = lineID;
            
            // itemID only reaches the tips notification; the RecallReq itself carries just the
            // line id.
            AppFacade.Instance.SendNotification("item_buy_and_use_tips", itemID);
            
            SendRequest(req, ConnectType.Game, true);
        }

        private void HandleRecallResp(RecallResp resp)
        {
            // The reply's id is logged, and nothing else happens on recall.
            Debuger.Log("===================HandleRecallResp================" + resp.id);
        }
        #endregion

        #region - 获取行军队列 -
        public void SendMarchQueueInfoReq()
        {
            var request = new MarchQueueInfoReq();
            
            // The reply to this request is handled as a no-op; queue contents arrive through
            // PushMarchQueueInfo.
            SendRequest(request, ConnectType.Game, true);
        }

        private void HandleMarchQueueInfoResp(MarchQueueInfoResp msg)
        {
        }

        private void HandlePushMarchQueueInfo(PushMarchQueueInfo push)
        {
            // The queue manager is updated before the UpdateMarchQueue notification, so listeners
            // read the new queue.
            Singleton<MapMarchQueueMgr>.Instance.UpdateMarchQueue(push.queue);

            
            // Logs each queue entry's target, progress, type and action.
            for (int i = 0; i < push.queue.Count; i++)
            {
                var info = push.queue[i];

                Debuger.Log(@"<color=green>=marchingQueue==>>>>>队列ID:" + info.id + "==队列目标坐标:" + info.pos.x + "|"+info.pos.y + "==线性比率line_pos_rate:" + info.progress.line_pos_rate + "/////pass_time:" + info.progress.pass_time + "/////total_time:" + info.progress.total_time + "/////type:" + info.type +"==actionType:" + info.client_action + "targetID:" + info.dest_id + "targetPos:(" + info.pos.x + "," +  info.pos.y + ")</color>");
            }
            
            AppFacade.Instance.SendNotification("UpdateMarchQueue");
            
            Debuger.Log("===================HandlePushMarchQueueInfo================");
        }
        #endregion

        #region - 退出实体 -
        public void SendQuitEntityReq(int buildID)
        {
            QuitEntityReq req = new QuitEntityReq();

            req.id = buildID;

            // MessageQuitEntity is raised as a notification before sending, and broadcast again
            // through GlobalEventMgr with the reply's id.
            AppFacade.Instance.SendNotification("MessageQuitEntity");
            
            SendRequest(req, ConnectType.Game, true);
        }

        private void HandleQuitEntityResp(QuitEntityResp resp)
        {
            Singleton<GlobalEventMgr>.Instance.Broadcast("MessageQuitEntity", resp.id);            
        }
        #endregion
        
        #region - 侦查怪物 -
        public void SendReconReq(int entityID, int actionType)
        {
            var request = new ReconReq();
            
            request.id = entityID;
            
            // The caller's action type is passed through untouched.
            request.client_action = actionType;
            
            SendRequest(request, ConnectType.Game, true);
        }

        private void HandleReconResp(ReconResp resp) { }
        #endregion

        #region - 攻打 -

        public void SendConquestReq(int id, int actionType)
        {
            Debuger.Log("SendConquestReq===>>>entityID:" + id + "=====>>>>actionType:" + actionType);

            // This is a deferred query over flag soldiers keyed by config id. For example, entry
            // 101 with ServerID 7 and SelectNum 5 becomes SoldierInfo id 7, cfg_id 101, num 5.
            // Entries with SelectNum 0 are dropped.
            var soliders = from x in Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic
                where x.Value.SelectNum > 0
                select new SoldierInfo()
                {
                    id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum,
                    soldier_state = SoldierInfo.Soldier_State.FLAG,
                };
            
            var request = new ConquestReq();

            request.id = id;
            
            // AddRange enumerates the query at this point, so FlagSoldiersDic is read as it stands
            // now.
            request.soldiers.AddRange(soliders);
            
            request.client_action = actionType;
            
            // The current pet id is attached the same way for attack, rally and camp requests.
            request.take_pet_id = Singleton<MapMarchDataCenter>.Instance.CurrentLionId;

            foreach (var soldierInfo in request.soldiers)
            {
                Debuger.Log("<color=yellow>" + soldierInfo.id + " : " + soldierInfo.num + "</color>");
            }
            
            // Unlike the other senders in this class, this request goes through SendSingleRequest.
            SendSingleRequest(request, ConnectType.Game);
        }

        public void HandleConquestResp(ConquestResp resp) { }
        #endregion
        
        #region - 实体线 -
        private void HandleNewLineResp(NewLineResp resp)
        {
            // The whole reply object is forwarded to listeners before the new lines are logged.
            AppFacade.Instance.SendNotification("MsgEventNewLineResp", resp);

            for (int i = 0; i < resp.lines.Count; i++)
            {
                var info = resp.lines[i];
                
                Debuger.Log("<color=blue>Create:" + info.id + "===Pos from:(" + info.from_pos.x + "|"+ info.from_pos.y + ")To(" + info.to_pos.x + "|" + info.to_pos.y + ")</color>");
            }
        }

        private void HandleDestoryLineResp(DestoryLineResp resp)
        {
            // Forwards the reply holding the ids of lines to remove, then logs each id.
            AppFacade.Instance.SendNotification("MsgEventDestoryLineResp", resp);
            for (int i = 0; i < resp.ids.Count; i++)
            {
                Debuger.Log("<color=blue>Destroy:" + resp.ids[i] + "</color>");
            }
        }
        #endregion
        
        #region - 集结 -

        public void SendGroupToReq(int id, int timeOpition, int clientAction)
        {
            // Builds the same selected-flag-soldier list as SendConquestReq.
            var soliders = from x in Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic
                where x.Value.SelectNum > 0
                select new SoldierInfo()
                {
                    id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum,
                    soldier_state = SoldierInfo.Soldier_State.FLAG,
                };

            var request = new GroupToReq();

            request.id = id;

            request.time_option = timeOpition;

            request.client_action = clientAction;

            request.soldiers.AddRange(soliders);
            
            request.take_pet_id = Singleton<MapMarchDataCenter>.Instance.CurrentLionId;
            
            SendRequest(request, ConnectType.Game, true);
        }
        #endregion

        #region - 扎营 -

        public void SendCampReq(Vector2 pos)
        {
            // Casting truncates toward zero, so (12.7, 3.2) becomes tile (12, 3).
            var position = new Position() {x = (int)pos.x, y = (int)pos.y};

            var request = new CampReq();
            
            request.pos = position;
            
            var soliders = from x in Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic
                where x.Value.SelectNum > 0
                select new SoldierInfo()
                {
                    id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum,
                    soldier_state = SoldierInfo.Soldier_State.FLAG,
                };
            
            request.soldiers.AddRange(soliders);
            
            request.take_pet_id = Singleton<MapMarchDataCenter>.Instance.CurrentLionId;
            
            SendRequest(request, ConnectType.Game, true);
        }

        private void HandleCampResp(CampResp resp) { }

        #endregion

    }
}
