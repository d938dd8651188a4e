/*
 * Marks a resource field as collected by a player in the user's own union. The VO and the tile
 * data at its position are set to AllyOccupy, and the tile's OwnerID becomes the collecting
 * player's id. On exit the VO's player is cleared. This mirrors the enemy and self collecting
 * states and differs only in the occupy value it writes.
 */
using SoltaTo.FSM;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class FriendCollectingState : State<ResFieldState, MapResFieldFSMComponent>
    {
        public FriendCollectingState()
            : base(ResFieldState.FriendCollecting)
        {
        }
        public override void Initialize()
        {
        }

        public override void Enter(params object[] args)
        {
            // Entry needs the collecting player as its first argument; an empty list is logged and
            // nothing changes.
            if (args.Length == 0)
            {
                Debuger.LogError("玩家信息参数错误");
                return;
            }
            BitPlayer playerInfo = args[0] as BitPlayer;
            if (playerInfo == null)
            {
                // A non-BitPlayer first argument also ends entry, but silently.
                return;
            }

            Machine.Owner.EntityVO.BelongOccuyStateType.MapOccupyState = MapOccupy.AllyOccupy;
            TileData tileData = Singleton<TileGridDataMgr>.Instance[Machine.Owner.EntityVO.TilePosition];
            // Tile data exists only for tiles the grid has cached, so the tile update and the
            // owner id are skipped when it is absent.
            if (tileData != null)
            {
                tileData.BelongOccuyStateType.MapOccupyState = MapOccupy.AllyOccupy; 
                tileData.OwnerID = playerInfo.id;
            }

            // Copying happens only into an empty PlayerInfo, so a player the VO already holds from
            // the server is not replaced.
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
            // Exit nulls the player so that it does not carry into the next state.
            if (Machine.Owner.EntityVO.PlayerInfo != null)
            {
                Machine.Owner.EntityVO.PlayerInfo = null;
            }
        }
    }
}
