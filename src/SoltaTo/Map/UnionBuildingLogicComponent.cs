/*
 * Opens the pop-up menu for a union building when its tile is clicked. Init subscribes OnClick to
 * the global MessageOnClickTile event and Destroy removes it again. Every live component therefore
 * hears every tile click and acts only on the one whose ServerID matches its own building.
 */
using UnityEngine;

namespace SoltaTo.Map
{
    public class UnionBuildingLogicComponent : SoltaTo.Entity.IEntityComponent
    {
        private UnionBuildingEntity EntityOwner;

        public UnionBuildingLogicComponent(UnionBuildingEntity entity)
        {
            this.EntityOwner = entity;
        }

        public void Init()
        {
            Singleton<GlobalEventMgr>.Instance.AddListener<TileData>("MessageOnClickTile", OnClick);
        }

        public void Refresh()
        {

        }

        public void Update()
        {

        }

        private void OnClick(TileData tileData)
        {
            if(tileData == null || EntityOwner == null || EntityOwner.EntityVO == null)
            {
                Debuger.LogError("建筑数据丢失");
                return;
            }

            // Clicks on other buildings' tiles end here.
            if (tileData.ServerID != EntityOwner.EntityVO.ServerID)
                return;

            Vector2 worldPos = new Vector2();
            // Occupy buildings use one tile, so the menu sits on the tile position. The other
            // kinds use four tiles and shift the point by half a tile on each axis, so tile (10,
            // 20) becomes (10.5, 20.5). Child types that match no branch open no menu.
            if (EntityOwner.EntityVO.WorldProp.Child == (int)SoltaTo.Entity.UnionBuildEnum.Occupy)
            {
                worldPos = EntityOwner.EntityVO.TilePosition;
                Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.OpenPopUpMenu(worldPos, FloorAreaType.OneGrid);
            }
            else if (EntityOwner.EntityVO.WorldProp.Child == (int)SoltaTo.Entity.UnionBuildEnum.Fortress)
            {
                worldPos = EntityOwner.EntityVO.TilePosition + Vector2.one / 2f;
                Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.OpenPopUpMenu(worldPos, FloorAreaType.FourGrid);
            }
            else if (EntityOwner.EntityVO.WorldProp.Child == (int)SoltaTo.Entity.UnionBuildEnum.MagicMine)
            {
                worldPos = EntityOwner.EntityVO.TilePosition + Vector2.one / 2f;
                Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.OpenPopUpMenu(worldPos, FloorAreaType.FourGrid);
            }
            else if (MapDataUtil.IsUnionSuperMine(EntityOwner.EntityVO))
            {
                worldPos = EntityOwner.EntityVO.TilePosition + Vector2.one / 2f;
                Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.OpenPopUpMenu(worldPos, FloorAreaType.FourGrid);
            }
        }

        public void Destroy(bool isDestroyData = true)
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener<TileData>("MessageOnClickTile", OnClick);
        }
    }
}
