/*
 * Mediator for the resource-field gather description popup. A show notification pushes the panel
 * once and fills it from the map building on the tile the player last clicked. A hide notification
 * asks the window to pop itself. The window's PreClose event unsubscribes and clears View, so the
 * next show creates a new panel. If no tile is selected or no building entity exists for its
 * server id, the panel still opens but stays unfilled.
 */
using System.Collections.Generic;
using SoltaTo.Entity;

namespace SoltaTo.Map.UI
{
    public class ResourceFieldGatherDescriptionMediator : BaseMediator<ResourceFieldGatherDescriptionMediator, ResourceFieldGatherDescriptionWindow>
    {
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
        private void OnPreClose()
        {
            RemoveEvent();
            // Clearing View makes the next show push and wire a new panel.
            View = null;
        }
        public override IList<string> ListNotificationInterests()
        {
            List<string> noties = new List<string>();
            noties.Add("ShowResourceFieldGatherDescriptionWindow");
            noties.Add("HideResourceFieldGatherDescriptionWindow");
            return noties;
        }
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowResourceFieldGatherDescriptionWindow":
                    notification.Receive(HandleShowResourceFieldGatherDescriptionWindow);
                    break;
                case "HideResourceFieldGatherDescriptionWindow":
                    notification.Receive(HandleHideResourceFieldGatherDescriptionWindow);
                    break;
            }
        }
        private void HandleShowResourceFieldGatherDescriptionWindow()
        {
            if (View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<ResourceFieldGatherDescriptionWindow>("Prefabs/UI/Panel/WorldMap/ResourceFieldGatherDescription Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View)
            {
                // Uses the tile from the last tile click, so the panel describes whatever tile was
                // selected when the show notification arrived.
                var tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                if (tileData != null)
                {
                    var mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tileData.ServerID);
                    if (mapBuildingEntity)
                    {
                        // Only the entity's WorldProp row is passed. The window builds all its
                        // text and sprites from that row's Name and Icon.
                        View.UpdateGatherInfo(mapBuildingEntity.EntityVO.WorldProp);
                    }
                }
            }
        }
        private void HandleHideResourceFieldGatherDescriptionWindow()
        {
            if (View)
            {
                // Closing goes through the window's own CloseWindow, so this notification and the
                // background tap use the same PopUI call.
                View.CloseWindow();
            }
        }
    }
}
