/*
 * Manages the coordinate bar window, feeding it coordinates from notifications and opening the
 * location popup when the bar is clicked. A click opens the popup and then fills it with the tile
 * at the centre of the main camera's view.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class CoordinateMediator : BaseMediator<CoordinateMediator,CoordinateWindow>
    {
        public CoordinateMediator() : base(null) { }

        void AddEvent()
        {
            if (View)
            {
                View.AddListener(CoordinateWindow.CoordinateBtn, CoordinateBtn);
            }
        }

        void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(CoordinateWindow.CoordinateBtn, CoordinateBtn);
            }
        }

        #region notifications
        public override IList<string> ListNotificationInterests()
        {
            List<string> notiList = new List<string>();
            notiList.Add("ShowCoordinateWindow");
            notiList.Add("CloseCoordinateWindow");
            notiList.Add("UpdateCoordinateLabel");
            return notiList;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowCoordinateWindow":
                    notification.Receive(() =>
                    {
                        HandleShowCoordinateWindow();
                    });
                    break;
                case "CloseCoordinateWindow":
                    notification.Receive(() =>
                    {
                        HandleCloseCoordinateWindow();
                    });
                    break;
                case "UpdateCoordinateLabel":
                    notification.Receive<CurrentCoordinateVO>(vo => {
                        HandleUpdateCoordinateLabel(vo);
                    });
                    break;
                default:
                    break;
            }
        }
        #endregion

        void HandleShowCoordinateWindow()
        {
            // Listeners are attached after View holds the pushed window, so the click broadcast
            // reaches CoordinateBtn.
            View = Singleton<UIMgr>.Instance.PushUI<CoordinateWindow>("Prefabs/UI/Panel/WorldMap/Coordinate Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        void HandleCloseCoordinateWindow()
        {
            if (View)
            {
                View.CloseWindow();
                // The listener is removed after closing, and View is cleared so a later label
                // update is skipped.
                RemoveEvent();
                View = null;
            }
        }

        void HandleUpdateCoordinateLabel(CurrentCoordinateVO vo)
        {
            // A null payload or a closed window makes the update a no-op.
            if(vo == null)
            {
                return;
            }
            if (View)
            {
                View.UpdateCoordinateLabel(vo.X, vo.Y,vo.Kingdom);
            }
        }

        void CoordinateBtn()
        {
            // The show notification must go first. The location mediator only writes coordinates
            // into a window it already holds, so an update sent earlier would be dropped.
            AppFacade.Instance.SendNotification("ShowLocationWindow");
		    Vector3 viewPortCenterWorldPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f));
			Vector2 viewPortCenterTilePos = CoordinateTransformationUtil.WorldPointToTiledPosition(viewPortCenterWorldPos);
            CurrentCoordinateVO currentCoordinateVO = new CurrentCoordinateVO();
            // Casting truncates toward zero, so a centre at tile 305.8, 17.3 fills the inputs with
            // 305 and 17; Kingdom is not set here.
            currentCoordinateVO.X = (int)viewPortCenterTilePos.x;
            currentCoordinateVO.Y = (int)viewPortCenterTilePos.y;
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("UpdateLocationCoordinate",currentCoordinateVO);
        }
    }
}
