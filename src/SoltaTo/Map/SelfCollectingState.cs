/*
 * Marks a resource field as collected by the current user. Its VO and any cached tile data are set
 * to SelfOccupy. Unlike the enemy and friend states, the tile's OwnerID is not written. On exit
 * the VO's player is cleared, so the next entry copies its own player.
 */
using UnityEngine;
using SoltaTo.FSM;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class SelfCollectingState : State<ResFieldState, MapResFieldFSMComponent>
    {
        public SelfCollectingState()
            : base(ResFieldState.SelfCollecting)
        {
        }

        public override void Initialize()
        {
        }

        public override void Enter(params object[] args)
        {
            // An empty argument list is logged with this state's own message, and the entry does
            // nothing.
            if (args.Length <= 0)
            {
                Debuger.LogError("SelfCollectingState 进入时，参数个数为0");
                return;
            }
            BitPlayer playerInfo = args[0] as BitPlayer;
            if (playerInfo == null)
            {
                // A first argument that is not a BitPlayer ends the entry without a log.
                return;
            }
            Machine.Owner.EntityVO.BelongOccuyStateType.MapOccupyState = MapOccupy.SelfOccupy;
            TileData tileData = Singleton<TileGridDataMgr>.Instance[Machine.Owner.EntityVO.TilePosition];
            if (tileData != null) { tileData.BelongOccuyStateType.MapOccupyState = MapOccupy.SelfOccupy; }

            // A new player with name, id and union_id is copied in only when the VO has none, so a
            // player already set is kept.
            if (Machine.Owner.EntityVO.PlayerInfo == null)
            {
                Machine.Owner.EntityVO.PlayerInfo = new BitPlayer()
                {
                    name = playerInfo.name,
                    id = playerInfo.id,
                    union_id = playerInfo.union_id
                };
            }
        }

        public override void Execute(params object[] args)
        {

        }

        public override void Exit(params object[] args)
        {
            // Clearing the player on exit lets a later collecting state store its own player.
            if (Machine.Owner.EntityVO.PlayerInfo != null)
            {
                Machine.Owner.EntityVO.PlayerInfo = null;
            }
        }
    }
}
