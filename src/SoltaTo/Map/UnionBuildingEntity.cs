/*
 * Builds a union building entity from its data object. It loads the model from
 * GameMaps/UnionBuildings by the configured model name, parents it under the map entity root and
 * attaches the components that suit the building type. The state machine component is added last
 * and fetches the others. On Destroy, the manor polygon is removed before the base teardown and
 * super-mine data is disposed after it.
 */
#region Using

using UnityEngine;
using SoltaTo.Entity;

#endregion

namespace SoltaTo.Map
{
    /// <summary>
    /// 联盟建筑实体
    /// </summary>
    public class UnionBuildingEntity : Entity.Entity<UnionBuildingEntityVO>
    {
        public UnionBuildingEntity()
        {


        }

        public override bool Create(UnionBuildingEntityVO vo)
        {
            // Always passes true as the second argument to the base Create overload.
            return Create(vo, true);
        }

        protected override string GetResPath()
        {
            string name = EntityVO.WorldProp.Model;

            // The path comes from WorldProp, so the data must have found its config row.
            return "GameMaps/UnionBuildings/" + name;
        }

        protected void InitObjTransform()
        {
            EntityObj.name = EntityVO.WorldProp.Model;
            EntityObj.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
        }

        protected override void InitEntity()
        {
            InitObjTransform();

            //初始化脚本
            AddComponent<UnionBuildingLogicComponent>(new UnionBuildingLogicComponent(this));
            // Manorable buildings are checked first; a building that is manorable and also a magic
            // mine or super mine gets only the manor and general effect components.
            if (MapDataUtil.IsManorableBuilding(EntityVO))
            {
                AddComponent<UnionManorComponent>(new UnionManorComponent(this));
                AddComponent<UnionBuildingEffectComponent>(new UnionBuildingEffectComponent(this));
            }
            else if (EntityVO.WorldProp.Child == (int)UnionBuildEnum.MagicMine)
            {
                AddComponent<MagicMineEffectComponent>(new MagicMineEffectComponent(this));
            }
            else if (MapDataUtil.IsUnionSuperMine(EntityVO.WorldProp.Child))
            {
                AddComponent<UnionSuperMineEffectComponent>(new UnionSuperMineEffectComponent(this));
            }


            // HUD and FSM are added for every type, with FSM last, after the components its Init
            // fetches.
            AddComponent<UnionBuildingHUDComponent>(new UnionBuildingHUDComponent(this));
            AddComponent<MapUnionBuildingFSMComponent>(new MapUnionBuildingFSMComponent(this));
        }

        public override void Destroy(bool isDestroyData = true)
        {
            // The manor polygon is removed by union id before the base teardown runs.
            if (MapDataUtil.IsManorableBuilding(EntityVO))
            {
                Singleton<ManorMgr>.Instance.RemoveManorBuildingPolygon(EntityVO.PlayerInfo.union_id, EntityVO.UnionBuildingManor);
            }

            base.Destroy(isDestroyData);

            // Disposing super-mine data removes its march-queue subscription; other building types
            // keep theirs here.
            if (MapDataUtil.IsUnionSuperMine(EntityVO))
            {
                EntityVO.Dispose();
            }
        }

        public override void UpdateEntity(UnionBuildingEntityVO vo)
        {
            base.UpdateEntity(vo);
        }
    }
}
