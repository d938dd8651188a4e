/*
 * Shows a monster's selection and info window when its tile is clicked. It listens to the global
 * tile-click event from Init until Destroy and ignores clicks carrying other server ids.
 */
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
    public class MonsterLogicComponent : IEntityComponent
    {
        private MonsterEntity EntityOwner;

        public MonsterLogicComponent(MonsterEntity entity)
        {
            EntityOwner = entity;
        }

        public void Init()
        {
            Singleton<GlobalEventMgr>.Instance.AddListener<TileData>("MessageOnClickTile", OnClick);
        }

        public void Refresh()
        {
            
        }

        private void OnClick(TileData tileData)
        {
            if (tileData == null || EntityOwner == null || EntityOwner.EntityVO == null)
            {
                Debuger.LogError("怪物数据丢失");
                return;
            }
            if (tileData.ServerID != EntityOwner.EntityVO.ServerID)
            {
                return;
            }
            // The previous selection is cleared first; a WorldProp.Range of 1 selects one tile,
            // and any other range selects four.
            Singleton<PopUpMenuMgr>.Instance.HideSelection();
            Singleton<PopUpMenuMgr>.Instance.ShowSelection(EntityOwner.EntityVO.TilePosition, (EntityOwner.EntityVO.WorldProp.Range == 1) ? FloorAreaType.OneGrid : FloorAreaType.FourGrid, true);

            // The VO itself is sent, so the window reads the same object this entity holds.
            AppFacade.Instance.SendNotification("ShowMonsterWindow", EntityOwner.EntityVO);
        }

        public void Update()
        {
            
        }

        public void Destroy(bool isDestroyData = true)
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener<TileData>("MessageOnClickTile", OnClick);
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }
    }
}
