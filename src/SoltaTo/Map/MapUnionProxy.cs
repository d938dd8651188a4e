/*
 * Client-side network proxy for alliance map features: each Send method fills a protobuf request
 * and sends it on the game connection, and each Handle method turns the reply into a facade
 * notification, a toast or a message box. OnRegister calls AddMapping to pair every request type
 * with the handler for its response. Most magic-mine requests take their target from
 * MagicMineDataMgr's BuildID rather than a parameter, so that id has to be set before they are
 * called. Several send overloads build their soldier list from MapMarchDataCenter's flag soldiers
 * that have a selection above zero and attach the current lion id. Destroying a building can take
 * two rounds: an unforced request first, then a forced one after the player confirms.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class MapUnionProxy : BaseProxy<MapUnionProxy>
    {
        public MapUnionProxy()
        {

        }

        /// <summary>
        /// Registers every request/response pair this proxy handles; a handler name does not always
        /// match its request name (for example, AidResourceReq goes to HandleResAssistResp and
        /// PowerIntoReq goes to HandlePowerInfoResp).
        /// </summary>
        public override void OnRegister()
        {
            // The base registration runs before any mapping below is added.
            base.OnRegister();

            AddMapping<GroupToReq, GroupToResp>(HandleGroupToResp);
            AddMapping<JoinGroupReq, JoinGroupResp>(HandleJoinGroupResp);
            AddMapping<LayoutBuildReq, LayoutBuildResp>(HandleLayoutBuildResp);
            AddMapping<ReadBuildingReq, ReadBuildingResp>(HandleReadBuildingResp);
            AddMapping<ReadBuildSoldierReq, ReadBuildSoldierResp>(HandleReadBuildSoldierResp);
            AddMapping<BuildingReq, BuildingResp>(HandleBuildingResp);
            AddMapping<GarrisonReq, GarrisonResp>(HandleGarrisonResp);
            AddMapping<UnionBuildListReq, UnionBuildListResp>(HandleUnionBuildListResp);
            // Both the forced and the unforced destroy senders use DestoryBuildReq, so this one
            // handler receives the replies to either.
            AddMapping<DestoryBuildReq, DestoryBuildResp>(HandleDestoryBuildResp);
            AddMapping<JoinDefReq, JoinDefResp>(HandleJoinDefResp);
            AddMapping<UnionBuildRequirementReq, UnionBuildRequirementResp>(HandleUnionOpenCondResp);
            AddMapping<ReadMagicPowerReq, ReadMagicPowerResp>(HandleReadMagicPowerResp);
            AddMapping<ActivateFundReq, ActivateFundResp>(HandleActivateFundResp);
            AddMapping<ReadInvestSurveyReq, ReadInvestSurveyResp>(HandleReadInvestInfoResp);
            AddMapping<PowerIntoReq, PowerIntoResp>(HandlePowerInfoResp);
            AddMapping<MyInvestLimitReq, MyInvestLimitResp>(HandleMyInvestLimitResp);
            AddMapping<InvestReq, InvestResp>(HandleInvestResp);
            AddMapping<InvestorListReq, InvestorListResp>(HandleInvestorListResp);
            AddMapping<ReadSuperMineReq, ReadSuperMineResp>(HandleReadSuperMineResp);

            AddMapping<DefenseListReq, DefenseListResp>(HandleDefenseListResp);
            AddMapping<RepatriateDefenseReq, RepatriateDefenseResp>(HandleRepatriateDefenseResp);
            AddMapping<RecallDefenseReq, RecallDefenseResp>(HandleRecallDefenseResp);
            AddMapping<DefenseInfoReq, DefenseInfoResp>(HandleDefenseInfoResp);
            AddMapping<AidResourceReq, AidResourceResp>(HandleResAssistResp);
        }

        #region Mine

        /// <summary>
        /// Unlike the other mine requests, this one takes the mine id from the caller instead of
        /// reading MagicMineDataMgr.BuildID.
        /// </summary>
        public void SendReadSuperMineReq(int id)
        {
            ReadSuperMineReq req = new ReadSuperMineReq();
            req.id = id;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleReadSuperMineResp(ReadSuperMineResp resp)
        {
            AppFacade.Instance.SendNotification("MsgReadSuperMineResp", resp);
        }

        public void SendInvestorListReq()
        { 
            InvestorListReq req = new InvestorListReq();
            // The target is whichever building MagicMineDataMgr currently holds in BuildID.
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleInvestorListResp(InvestorListResp resp)
        {
            AppFacade.Instance.SendNotification("MsgInvestorListResp", resp);
        }

            /// <summary>
            /// 投资
            /// </summary>
        public void SendInvestReq(List<ItemsField> lst)
        {
            InvestReq req = new InvestReq();
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;

            // Entries with a zero count are left out, so counts [5, 0, 3] put two items into
            // base_items, in their original order.
            for (int i=0;i<lst.Count;i++)
            {
                if (lst[i].count != 0)
                    req.base_items.Add(lst[i]);
            }
            SendRequest(req, ConnectType.Game);
        }

        private void HandleInvestResp(InvestResp resp)
        {
            // The notification carries no body, and nothing from the response is read.
            AppFacade.Instance.SendNotification("MsgInvestResp");
        }

        public void SendMyInvestLimitReq()
        {
            MyInvestLimitReq req = new MyInvestLimitReq();
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleMyInvestLimitResp(MyInvestLimitResp resp)
        {
            // Caches the remaining investment allowance as max minus num, e.g. max 1000 and num
            // 400 store 600, then forwards the full response.
            Singleton<MagicMineDataMgr>.Instance.InvestTopLimit = resp.res_process.max - resp.res_process.num;
            AppFacade.Instance.SendNotification("MsgInvestLimitResp", resp);
        }

        public void SendPowerIntoReq()
        {
            PowerIntoReq req = new PowerIntoReq();         
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            // times is fixed at 1, so each call asks for a single power-into action.
            req.times = 1;
            SendRequest(req, ConnectType.Game);
        }

        private void HandlePowerInfoResp(PowerIntoResp resp)
        {
            // Only the power field is forwarded, not the whole response.
            AppFacade.Instance.SendNotification("MsgPowerIntoResp", resp.power);
        }

        public void SendReadInvestInfoReq()
        {
            ReadInvestSurveyReq req = new ReadInvestSurveyReq();
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleReadInvestInfoResp(ReadInvestSurveyResp resp)
        {
            AppFacade.Instance.SendNotification("MsgReadInvestInfoResp", resp);
        }

        public void SendActivateFundReq()
        {
            ActivateFundReq req = new ActivateFundReq();
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleActivateFundResp(ActivateFundResp resp)
        {
            // Success only shows a localized toast; the response content is not read and no
            // notification is sent.
            UIMgr.Instance.Toast(UIUtil.XLAT("ActivateSuccess"));
        }
    

        public void SendReadMagicPowerReq()
        {
            ReadMagicPowerReq req = new ReadMagicPowerReq();
            req.id = Singleton<MagicMineDataMgr>.Instance.BuildID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleReadMagicPowerResp(ReadMagicPowerResp resp)
        {
            AppFacade.Instance.SendNotification("MsgReadMagicPowerResp", resp);
        }
        #endregion

        #region 建筑操作 layout ， destory

        /// <summary>
        /// The time option and client action are passed through unchanged, and the caller's
        /// soldiers are appended to req.soldiers.
        /// </summary>
        public void SendGroupToReq(int id, int timeOpition, int clientAction,List<SoldierInfo> soldierInfos)
        {
            GroupToReq req = new GroupToReq();
            req.id = id;
            req.time_option = timeOpition;
            req.client_action = clientAction;
            req.soldiers.AddRange(soldierInfos);
            SendRequest(req, ConnectType.Game);
        }

        /// <summary>
        /// This handler is registered but takes no action on the reply; the same holds for the
        /// join-group, layout, building, garrison and join-defense handlers.
        /// </summary>
        private void HandleGroupToResp(GroupToResp resp)
        {
        }

        public void SendJoinGroupReq(int gid)
        {
            JoinGroupReq req = new JoinGroupReq();
            req.gid = gid;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleJoinGroupResp(JoinGroupResp resp)
        {
            
        }

        public void SendLayoutBuildReq(Vector2 pos,int buildingCfgId)
        {
            LayoutBuildReq req = new LayoutBuildReq();
            // The float map position is cast to int, which truncates toward zero: (12.7, -3.4)
            // becomes (12, -3).
            req.pos = new Position() { x = (int)pos.x, y = (int)pos.y };
            req.cfg_id = buildingCfgId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleLayoutBuildResp(LayoutBuildResp resp)
        {
            
        }

        /// <summary>
        /// Sends a destroy with force false; a nonzero retcode in the reply leads
        /// HandleDestoryBuildResp to offer a forced retry.
        /// </summary>
        public void SendUnForceDestoryBuildReq(int buildingID)
        {
            DestoryBuildReq req = new DestoryBuildReq();
            req.id = buildingID;
            req.force = false;
            SendRequest(req, ConnectType.Game);
        }

        /// <summary>
        /// Sends the same request with force true; it is called after the player confirms the
        /// dialog in HandleDestoryBuildResp.
        /// </summary>
        public void SendForceDestoryBuildReq(int buildingID)
        {
            DestoryBuildReq req = new DestoryBuildReq();
            req.id = buildingID;
            req.force = true;
            SendRequest(req, ConnectType.Game);
        }

        public void SendJoinDefReq(int buildingID)
        {
            // The query is lazy and runs when AddRange enumerates it. Each flag soldier with
            // SelectNum above zero becomes a FLAG SoldierInfo, with the dictionary key as cfg_id
            // and ServerID as id. For example, {101: ServerID 7, SelectNum 20; 102: SelectNum 0}
            // yields one entry: id 7, cfg_id 101, num 20.
            var soldierInfo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic.Where(x => x.Value.SelectNum > 0).Select(x =>
            {
                return new SoldierInfo() { id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum, soldier_state = SoldierInfo.Soldier_State.FLAG };
            });

            JoinDefReq req = new JoinDefReq();
            req.id = buildingID;
            req.soldiers.AddRange(soldierInfo);
            // The pet sent with the defenders is the lion currently chosen in MapMarchDataCenter.
            req.take_pet_id = MapMarchDataCenter.Instance.CurrentLionId;
            SendRequest(req, ConnectType.Game);
        }
        #endregion

        #region 建筑信息

        public void SendReadBuildingReq(int buildingID)
        {
            ReadBuildingReq req = new ReadBuildingReq();
            req.id = buildingID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleReadBuildingResp(ReadBuildingResp resp)
        {
            AppFacade.Instance.SendNotification("MsgLookUnionBuildResp", resp);
        }

        public void SendReadBuildSoldierReq(int buildingID)
        {
            ReadBuildSoldierReq req = new ReadBuildSoldierReq();
            req.id = buildingID;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleReadBuildSoldierResp(ReadBuildSoldierResp resp)
        { 
            // The reply is routed by the type of the tile that was last clicked, not by anything
            // inside the response.
            TileData tileData = TileGridDataMgr.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                // For an alliance building, soldier data is updated with all returned troops
                // before listeners are notified.
                SoldierDataMgr.Instance.UpdateDict(resp.troops);
                AppFacade.Instance.SendNotification("MsgReadBuildSoldierResp", resp);
            }
            else if (tileData != null && tileData.Type == (int)MapEntityType.MarchTent)
            {
                // For a march tent, only the first troop entry is used, so the reply is expected
                // to hold at least one. If no tile is selected or its type matches neither branch,
                // the reply is dropped.
                TroopsInfo troops = new TroopsInfo(resp.troops[0]);
                AppFacade.Instance.SendNotification("ShowMarchTentTroopDetailWindow", troops);
            }


        }

        /// <summary>
        /// This overload sends the caller's soldiers and does not set take_pet_id; the overload
        /// below builds the list from selected flag soldiers and adds the current lion.
        /// </summary>
        public void SendBuildingReq(int buildingID,List<SoldierInfo> soldierInfos)
        {
            BuildingReq req = new BuildingReq();
            req.id = buildingID;
            req.soldiers.AddRange(soldierInfos);
            SendRequest(req, ConnectType.Game);
        }

        public void SendBuildingReq(int buildingID)
        {
            // Same selection rule as in SendJoinDefReq: only flag soldiers with SelectNum above
            // zero are included, each marked FLAG.
            var soldierInfo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic.Where(x => x.Value.SelectNum > 0).Select(x =>
            {
                return new SoldierInfo() { id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum, soldier_state = SoldierInfo.Soldier_State.FLAG };
            });

            BuildingReq req = new BuildingReq();
            req.id = buildingID;
            req.soldiers.AddRange(soldierInfo);
            req.take_pet_id = MapMarchDataCenter.Instance.CurrentLionId;
            
            SendRequest(req, ConnectType.Game);
        }

        private void HandleBuildingResp(BuildingResp resp)
        {
            
        }

        /// <summary>
        /// This overload sends the caller's soldiers and sets no pet; the overload below builds the
        /// list from flag soldiers and adds the current lion.
        /// </summary>
        public void SendGarrisonReq(int buildingID,List<SoldierInfo> soldierInfos)
        {
            GarrisonReq req = new GarrisonReq();
            req.id = buildingID;
            req.soldiers.AddRange(soldierInfos);
            SendRequest(req, ConnectType.Game);
        }

        public void SendGarrisonReq(int buildingID)
        {
            var soldierInfo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic.Where(x => x.Value.SelectNum > 0).Select(x =>
            {
                return new SoldierInfo() { id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum, soldier_state = SoldierInfo.Soldier_State.FLAG };
            });

            GarrisonReq req = new GarrisonReq();
            req.id = buildingID;
            req.soldiers.AddRange(soldierInfo);
            req.take_pet_id = MapMarchDataCenter.Instance.CurrentLionId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleGarrisonResp(GarrisonResp resp)
        {
        }

        #endregion

        #region 同盟地块信息

        public void SendUnionBuildListReq() 
        {
            // The request sets no fields; it fetches the alliance's whole plan list.
            UnionBuildListReq req = new UnionBuildListReq();

            SendRequest(req, ConnectType.Game);

        }

        private void HandleUnionBuildListResp(UnionBuildListResp resp) 
        {
            // The territory manager is reset and then loaded with resp.plans, and listeners are
            // then told through a notification with no body.
            TerritoryMgr.Instance.ResetData();
            TerritoryMgr.Instance.UpdateData(resp.plans);

            AppFacade.Instance.SendNotification("MsgUnionTerritoryResp");
        }

        public void SendUnionOpenCondReq(int planID) 
        {
            UnionBuildRequirementReq req = new UnionBuildRequirementReq();
            req.plan_id = planID;
            SendRequest(req, ConnectType.Game);

        }

        private void HandleUnionOpenCondResp(UnionBuildRequirementResp resp)
        {
            // Only the requirements list is forwarded to listeners.
            AppFacade.Instance.SendNotification("MsgUnionBuildOpenResp", resp.requirements);

        }

        private void HandleDestoryBuildResp(DestoryBuildResp resp)
        {
            // A retcode of 0 means the plain destroy went through. Any other code opens an
            // OK/Cancel box, and confirming sends a forced destroy for resp.id. The forced reply
            // comes back to this same handler, so a nonzero code there opens the box again.
            if (resp.retcode == 0)
                AppFacade.Instance.SendNotification("MsgDestroyBuildResp");
            else
            {
                UIMgr.Instance.MsgBox(UIUtil.XLAT("DismantleUnionBuild"),MsgBoxType.MBBT_OKCANCEL, UIUtil.XLAT("Desmantle"))
                    .OnConfirm(() => 
                    {
                       SendForceDestoryBuildReq(resp.id);
                    });
            }
        }

        private void HandleJoinDefResp(JoinDefResp resp)
        {
            
        }

        #endregion

         #region 同盟援助
        /// <summary>
        /// 请求查看部队援助信息
        /// </summary>
        /// <param name="castleId">目标城堡ｉｄ</param>
        public void SendDefenseListReq(int castleId)
        {
            DefenseListReq req = new DefenseListReq();
            req.castle_id = castleId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleDefenseListResp(DefenseListResp resp)
        {
            // A null reply is logged and ignored, which leaves any window unchanged.
            if (resp == null)
            {
                Debuger.LogError("DefenseListResp is Null");
                return;
            }
            // One view object is built, and the scene decides which window receives it: City opens
            // the reinforcement info window and Map opens the aid detail window. In any other
            // scene nothing is shown.
            ReinForceVO vo = new ReinForceVO(resp);
            if (SceneMgr.Instance.CurrSceneType == SceneType.City)
            {
                AppFacade.Instance.SendNotification("ShowReinforceInfoWindow", vo);
            }
            else if(SceneMgr.Instance.CurrSceneType == SceneType.Map)
            {
                AppFacade.Instance.SendNotification("ShowSoliderAidDetailWindow", vo);
            }
        }

         /// <summary>
         /// 遣返驻防援助部队
         /// </summary>
        public void SendRepatriateDefenseReq(int playerId)
        {
            RepatriateDefenseReq req = new RepatriateDefenseReq();
            req.player_id = playerId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleRepatriateDefenseResp(RepatriateDefenseResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("HandleRepatriateDefenseResp is null");
                return;
            }
            // The player id from the reply tells listeners which reinforcement entry to remove.
            AppFacade.Instance.SendNotification("RemoveOneReinforceFromPlayerId", resp.player_id);
        }

        /// <summary>
        /// 召回驻防部队的请求
        /// </summary>
        public void SendRecallDefenseReq(int castleId)
        {
            RecallDefenseReq req = new RecallDefenseReq();
            req.castle_id = castleId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleRecallDefenseResp(RecallDefenseResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("RecallDefenseResp is null");
                return;
            }
            // A successful recall only asks listeners to hide the reinforcement window; no other
            // response field is read.
            AppFacade.Instance.SendNotification("HideReinforceInfoWindow");
        }

        /// <summary>
        /// 请求驻防部队信息
        /// </summary>
        public void SendDefenseInfoReq(int castleId)
        {
            DefenseInfoReq req = new DefenseInfoReq();
            req.castle_id = castleId;
            SendRequest(req, ConnectType.Game);
        }

        private void HandleDefenseInfoResp(DefenseInfoResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("DefenseInfoResp is null");
                return;
            }

            // A maximum of zero or less counts as a failure: a max of 0 shows the "AidFailed"
            // toast and opens no window.
            if (resp.defenders_num_max <= 0)
            {
                UIMgr.Instance.Toast(UIUtil.XLAT("AidFailed"));
                return;
            }

            // The current and maximum defender counts are passed to the aid window, e.g. 3 of 5.
            SoldierAidVO soldierAidVo = new SoldierAidVO()
            {
                AidNum = resp.defenders_num,
                AidMax = resp.defenders_num_max
            };
            AppFacade.Instance.SendNotification("ShowSoliderAidWindow", soldierAidVo);
        }
        #endregion

        #region 资源援助
        //资源援助
        public void SendResAssistReq(int receiverCastleID, List<ItemsField> lst)
        {
            // A null or empty list is logged and no request is sent.
            if (lst == null || lst.Count == 0)
            {
                Debuger.LogError("MapUnionProxy receiverCastleID lst is null or empty!");
                return;
            }
            AidResourceReq req = new AidResourceReq();
            req.castle_id = receiverCastleID;
            // GetRange(0, Count) returns a shallow copy of the whole list, and its items are
            // appended to req.items in order.
            req.items.AddRange(lst.GetRange(0, lst.Count));
            
            SendRequest(req, ConnectType.Game);
        }

        private void HandleResAssistResp(AidResourceResp resp)
        {
            // The notification carries no payload, and the response content is not read.
            AppFacade.Instance.SendNotification("union_res_assist_resp");
        }
        #endregion
    }
}
