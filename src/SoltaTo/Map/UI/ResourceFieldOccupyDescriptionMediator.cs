/*
 * Mediator that opens, fills and closes the gather detail panel for the currently clicked tile.
 * The show notification pushes the panel if none is held, subscribes to its close and bonus
 * messages, then finds the map building on that tile and passes its gather info and troop data to
 * the panel. The hide notification pops the panel; the panel's PreClose broadcast then detaches
 * the listeners and drops the reference.
 */
using System.Collections.Generic;
using SoltaTo.Entity;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 资源矿点类型界面Mediator
    /// </summary>
    public class ResourceFieldOccupyDescriptionMediator : BaseMediator<ResourceFieldOccupyDescriptionMediator, GatherDetailWnd>
    {
        public ResourceFieldOccupyDescriptionMediator() : base(null)
        {
        }

        void AddEvent()
        {
            if (View)
            {
                View.AddListener(GatherDetailWnd.PreClose, OnPreClose);
                View.AddListener(GatherDetailWnd.MessageCollectBouns, OnCollectBouns);
            }
        }

        /// <summary>
        /// 打开加成窗口
        /// </summary>
        void OnCollectBouns()
        {
            // Reacts to the panel's bonus button by sending the showCityGainSubWin notification
            // with BuffType.ResGatherup.
            AppFacade.Instance.SendNotification("showCityGainSubWin", BuffType.ResGatherup);
        }

        void OnPreClose()
        {
            RemoveEvent();
            // Dropping View here makes the next show notification push a fresh panel.
            View = null;
        }

        void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(GatherDetailWnd.PreClose, OnPreClose);
                View.RemoveListener(GatherDetailWnd.MessageCollectBouns, OnCollectBouns);
            }
        }


        public override IList<string> ListNotificationInterests()
        {
            List<string> lst = new List<string>();
            lst.Add(NotiConst.ShowResourceFieldOccupyDescriptionWindow);
            lst.Add(NotiConst.HideResourceFieldOccupyDescriptionWindow);
            return lst;
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            switch (notification.Name)
            {
                case NotiConst.ShowResourceFieldOccupyDescriptionWindow:
                    notification.Receive(HandleShowResourceFieldOccupyDescriptionWindow);
                    break;
                case NotiConst.HideResourceFieldOccupyDescriptionWindow:
                    notification.Receive(HandleHideResourceFieldOccupyDescriptionWindow);
                    break;
            }
        }

        private void HandleShowResourceFieldOccupyDescriptionWindow()
        {
            if (View == null)
            {
                // PushUI returns the panel directly, so View is usable right away; if the push
                // yields null, the check below stops.
                View = Singleton<UIMgr>.Instance.PushUI<GatherDetailWnd>("Prefabs/UI/Panel/WorldMap/GatherDetail Panel", UIMgr.Layer.UI);
                AddEvent();
            }

            if (View == null)
            {
                return;
            }

            var tileData = TileGridDataMgr.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                return;
            }
            var building = MapEntityMgr.Instance.GetMapBuildingEntity(tileData.ServerID);
            // The building must exist and have entity data. UpdateResFieldGatherInfo runs first
            // and itself logs and returns on null gather info. Troops are drawn only when gather,
            // production and troop data are all present.
            if (building && building.EntityVO != null)
            {
                View.UpdateResFieldGatherInfo(building.EntityVO.GatherInfo);
                if (building.EntityVO.GatherInfo != null && building.EntityVO.GatherInfo.ProductionInfo != null
                    && building.EntityVO.GatherInfo.ProductionInfo.TroopsData != null)
                {
                    View.InitTroopInfo(building.EntityVO.GatherInfo.ProductionInfo);
                }
            }
        }

        /// <summary>
        /// 关闭界面操作
        /// </summary>
        private void HandleHideResourceFieldOccupyDescriptionWindow()
        {
            if (View)
            {
                // View is not cleared here; that happens in OnPreClose when the panel broadcasts
                // PreClose.
                Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            }
        }
    }
}
