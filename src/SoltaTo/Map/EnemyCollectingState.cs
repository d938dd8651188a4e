/*
 * Marks a resource field as collected by an enemy player. On entry the field's VO and the tile
 * data at its position both get the EnemyOccupy state, and the tile records the player's id as its
 * owner. On exit the VO's player is cleared, so a later entry into any collecting state copies the
 * player passed to it.
 */
using SoltaTo.FSM;
using UnityEngine;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class EnemyCollectingState : State<ResFieldState, MapResFieldFSMComponent>
    {
        public EnemyCollectingState()
            : base(ResFieldState.EnemyCollecting)
        {
        }
        public override void Initialize()
        {
        }

        public override void Enter(params object[] args)
        {
            // With no arguments the error is logged and every occupy state is left as it was.
            if (args.Length == 0)
            {
                Debuger.LogError("玩家信息参数错误");
                return;
            }
            BitPlayer playerInfo = args[0] as BitPlayer;
            if (playerInfo == null)
            {
                // An argument that is not a BitPlayer is dropped without a log.
                return;
            }

            Machine.Owner.EntityVO.BelongOccuyStateType.MapOccupyState = MapOccupy.EnemyOccupy;
            TileData tileData = Singleton<TileGridDataMgr>.Instance[Machine.Owner.EntityVO.TilePosition];
            // The tile grid may hold no data for this position, and then only the VO is marked.
            if (tileData != null)
            {
                tileData.BelongOccuyStateType.MapOccupyState = MapOccupy.EnemyOccupy;
                tileData.OwnerID = playerInfo.id;
            }

            // The VO's PlayerInfo is filled only when it is empty, with a new object holding id,
            // name and union_id. A player already set, as when Init passes the VO's own
            // PlayerInfo, is kept.
            if (Machine.Owner.EntityVO.PlayerInfo == null)
            {
                Machine.Owner.EntityVO.PlayerInfo = new BitPlayer()
                {
                    id = playerInfo.id,
                    name = playerInfo.name,
                    union_id = playerInfo.union_id
                };
            }
        }

        public override void Execute(params object[] args)
        {
        }

        public override void Exit(params object[] args)
        {
            // This clears the player so that the next entry, possibly for another player, fills it
            // again.
            if (Machine.Owner.EntityVO.PlayerInfo != null)
            {
                Machine.Owner.EntityVO.PlayerInfo = null;
            }
        }
    }
}
