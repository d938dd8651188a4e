/*
 * Idle state of a resource field. Entering it marks the field's VO, and any tile data cached for
 * its tile, as unoccupied.
 */
using SoltaTo.FSM;

namespace SoltaTo.Map
{
    public class ResFieldIdleState : State<ResFieldState, MapResFieldFSMComponent>
    {
        public ResFieldIdleState()
            : base(ResFieldState.IdleState)
        {
        }

        public override void Initialize()
        {
        }

        public override void Enter(params object[] args)
        {
            // Unlike the collecting states, entering idle needs no arguments and leaves PlayerInfo
            // untouched, and Exit does nothing.
            Machine.Owner.EntityVO.BelongOccuyStateType.MapOccupyState = MapOccupy.UnOccupy;
            TileData tileData = Singleton<TileGridDataMgr>.Instance[Machine.Owner.EntityVO.TilePosition];
            if (tileData != null) { tileData.BelongOccuyStateType.MapOccupyState = MapOccupy.UnOccupy; }
        }

        public override void Execute(params object[] args)
        {
        }

        public override void Exit(params object[] args)
        {

        }
    }
}
