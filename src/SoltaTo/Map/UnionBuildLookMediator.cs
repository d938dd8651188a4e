/*
 * Shows the window for inspecting a union building clicked on the world map, and decides whether
 * to also ask for the soldiers stationed in it. "ShowBuildLookWnd" reads the currently clicked
 * tile and sends a building read request with its server ID. The "MsgLookUnionBuildResp" reply
 * opens the window asynchronously on first use, or refreshes the open one, and then runs
 * CheckReadSoldier; the soldier reply only refreshes the view. View is the shared state: it is set
 * in the push callback, gets a PreClose listener, and is cleared when the window closes, so a
 * later reply opens a new window. Repatriate, destroy and quit-entity notifications all pop the
 * window if it is open.
 */
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using MonoBehaviour = UnityEngine.MonoBehaviour;

namespace SoltaTo.Map
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class UnionBuildLookMediator : BaseMediator<UnionBuildLookMediator, UnionBuildLookWindow>
    {
        /// <summary>
        /// Set in CheckReadSoldier to the building owner's union_id before the soldier request is
        /// decided, so it is updated even when no soldier request is sent.
        /// </summary>
        public int BuildUnionID { get; set; }

        public UnionBuildLookMediator()
            : base(null)
        {

        }

        /// <summary>
        /// Only the names listed here reach HandleNotification, so a new message needs an entry
        /// both here and in the switch.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> notifications = new List<string>();

            notifications.Add("MsgLookUnionBuildResp");
            notifications.Add("MsgReadBuildSoldierResp");
            notifications.Add("ShowBuildLookWnd");
            notifications.Add("MessageQuitEntity");
            notifications.Add("MsgDestroyBuildResp");
            notifications.Add("MsgRepatriateResp");

            return notifications;
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowBuildLookWnd":
                    notification.Receive(HandleShowBuildLookWin);
                    break;
                case "MsgLookUnionBuildResp":
                    notification.Receive<ReadBuildingResp>(HandleLookUnionBuildResp);
                    break;
                case "MsgReadBuildSoldierResp":
                    notification.Receive<ReadBuildSoldierResp>(HandleReadBuildSoldierResp);
                    break;

                // These three notifications share one close handler, and their payloads are
                // ignored.
                case "MsgRepatriateResp":
                case "MsgDestroyBuildResp":
                case "MessageQuitEntity":
                    notification.Receive(HandleQuitEntityResp);
                    break;

                default:
                    break;
            }
        }

        private void AddEvent()
        {
            if (View)
            {
                View.AddListener("PreClose", OnPreClose);
            }
        }

        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener("PreClose", OnPreClose);
            }
        }

        /// <summary>
        /// Unhooks the listener and drops the reference, so the next building reply pushes a fresh
        /// window instead of updating one that is closing.
        /// </summary>
        private void OnPreClose()
        {
            RemoveEvent();
            View = null;
        }

        private void HandleQuitEntityResp()
        {
            if (View)
            {
                Singleton<UIMgr>.Instance.PopUI(View,UIMgr.Layer.UI);
            }
        }

        private void HandleShowBuildLookWin()
        {
            Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;

            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            // With no clicked tile no request is sent, so the window does not open.
            if (tileData == null)
            {
                Debuger.LogError("UnionBuildLookMediator HandleLookUnionBuildResp() tileData is null");
                return;
            }
            // The server answers with "MsgLookUnionBuildResp", which is handled by
            // HandleLookUnionBuildResp.
            BaseProxy<MapUnionProxy>.Instance.SendReadBuildingReq(tileData.ServerID);
        }
        private void HandleReadBuildSoldierResp(ReadBuildSoldierResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("UnionBuildLookMediator HandleReadBuildSoldierResp resp is null!");
                return;
            }

            // The response is only null-checked and is not passed on; if the window has closed in
            // the meantime, the reply is dropped.
            if (null != View)
            {
                View.RefreshView();
            }
        }

        private void HandleLookUnionBuildResp(ReadBuildingResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("UnionBuildLookMediator data is null!");
                return;
            }
            if (null == View)
            {
                // The push is asynchronous, so View stays null until this callback runs, and the
                // soldier check happens only after the new window has its first data.
                Singleton<UIMgr>.Instance.PushUIAsync<UnionBuildLookWindow>("Prefabs/UI/Panel/WorldMap/UnionBuildLook Panel", (p) =>
                {
                    View = p;
                    // View must be assigned first, because AddEvent does nothing while View is
                    // null.
                    AddEvent();
                    View.UpdateView(resp);
                    CheckReadSoldier(resp);
                    
                }, UIMgr.Layer.UI);
            }
            else
            {
                View.UpdateView(resp);
                CheckReadSoldier(resp);
            }
        }

        /// <summary>
        /// Looks up the map entity through the clicked tile rather than through the response.
        /// Soldiers are requested when the building's union is the player's, or, while it is being
        /// dismantled, when the executor is in the player's union or, having no union, is the
        /// player.
        /// </summary>
        private void CheckReadSoldier(ReadBuildingResp resp)
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("UnionBuildLookMediator HandleLookUnionBuildResp() tileData is null");
                return;
            }

            //获取实体中的数据
            UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            // Without the entity there is no owner data, so BuildUnionID keeps its old value and
            // no soldier request is sent.
            if (unionBuildingEntity == null)
            {
                Debuger.LogError("UnionBuildLookMediator HandleLookUnionBuildResp() entity is null {0}", tileData.ServerID);
                return;
            }
            //根据state确认Owner ID
            if (resp.state == ReadBuildingResp.MBSTATE.STATE_DISMANTLE && unionBuildingEntity.EntityVO.ExecutorPlayerInfo == null)
            {
                // Outside the dismantle state a null executor passes, because both helpers test
                // the state first and the && stops before info is read.
                Debuger.LogError("UnionBuildLookMediator HandleLookUnionBuildResp() entity exector no info {0}", tileData.ServerID);
                return;
            }

            BuildUnionID = unionBuildingEntity.EntityVO.PlayerInfo.union_id;

            // Example with player union 7 and building union 5 during a dismantle: executor union
            // 7 sends the request; executor union 0 whose id equals the player's UserID sends it;
            // executor union 0 with another id does not.
            if (unionBuildingEntity.EntityVO.PlayerInfo.union_id == Singleton<UserDataMgr>.Instance.UnionID ||
                IsSameUnionWhenDismantle(resp.state,unionBuildingEntity.EntityVO.ExecutorPlayerInfo)||
                IsSamePlayerWhenDismantle(resp.state, unionBuildingEntity.EntityVO.ExecutorPlayerInfo))
            {
                //向服务器请求建筑内的士兵信息
                BaseProxy<MapUnionProxy>.Instance.SendReadBuildSoldierReq(tileData.ServerID);
            }
        }

        /// <summary>
        /// A zero union_id is excluded so that a unionless executor is never matched through union
        /// 0; that case is handled by IsSamePlayerWhenDismantle.
        /// </summary>
        private bool IsSameUnionWhenDismantle(ReadBuildingResp.MBSTATE state,BitPlayer info)
        {
            if(state==ReadBuildingResp.MBSTATE.STATE_DISMANTLE && 
                info.union_id!=0&&
                info.union_id==Singleton<UserDataMgr>.Instance.UnionID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Covers the executor with no union by comparing player IDs instead.
        /// </summary>
        private bool IsSamePlayerWhenDismantle(ReadBuildingResp.MBSTATE state, BitPlayer info)
        {
            if (state == ReadBuildingResp.MBSTATE.STATE_DISMANTLE &&
                info.union_id == 0 &&
                info.id == Singleton<UserDataMgr>.Instance.UserID)
            {
                return true;
            }

            return false;
        }

    }
}
