/*
 * Map entity for a monster. Its prefab path is WorldProp.Model appended to "GameMaps/Monster2d/".
 * Once the object exists, it is named after the model, parented under the map entity root, and
 * given its state machine, click logic and HUD components in that order.
 */
namespace SoltaTo.Map
{
    public class MonsterEntity : SoltaTo.Entity.Entity<MonsterEntityVO>
    {
        public MonsterEntity()
        { }

        public override bool Create(MonsterEntityVO vo)
        {
            return Create(vo, true);
        }


        protected override string GetResPath()
        {
            return "GameMaps/Monster2d/" + EntityVO.WorldProp.Model;
        }

        protected override void InitEntity()
        {
            EntityObj.name = EntityVO.WorldProp.Model;
            EntityObj.transform.parent = MapEntityMgr.Instance.MapEntityRoot;
            AddComponent<MonsterFSMComponent>(new MonsterFSMComponent(this));
            AddComponent<MonsterLogicComponent>(new MonsterLogicComponent(this));
            AddComponent<MonsterHUDComponent>(new MonsterHUDComponent(this));
        }
    }
}
