/*
 * Manages the popup where the player types a kingdom and tile coordinates to jump to. A show is
 * ignored while a window is already held, and updates fill the input fields. The go-to broadcast
 * closes the window and forwards the typed coordinate as TransmitCoordinate.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class LocationMediator : BaseMediator<LocationMediator, LocationWindow>
    {
        public LocationMediator() : base(null) { }

        private void AddEvent()
        {
            if (View)
            {
                // The listener receives the typed coordinate, which the window broadcasts only
                // after all three fields parse.
                View.AddListener<CurrentCoordinateVO>(LocationWindow.GoToButton, GoToButton);
            }
        }

        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener<CurrentCoordinateVO>(LocationWindow.GoToButton, GoToButton);
            }
        }

        #region notifications
        public override IList<string> ListNotificationInterests()
        {
            List<string> notiList = new List<string>();
            notiList.Add("ShowLocationWindow");
            notiList.Add("CloseLocationWindow");
            notiList.Add("UpdateLocationCoordinate");
            return notiList;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowLocationWindow":
                    notification.Receive(() =>
                    {
                        HandleShowLocationWindow();
                    });
                    break;
                case "CloseLocationWindow":
                    notification.Receive(() =>
                    {
                        HandleCloseLocationWindow();
                    });
                    break;
                case "UpdateLocationCoordinate":
                    notification.Receive<CurrentCoordinateVO>(vo =>
                    {
                        HandleUpdateLocationCoordinate(vo);
                    });
                    break;
                default:
                    break;
            }
        }
        #endregion

        private void HandleShowLocationWindow()
        {
            // The null check keeps a repeated show, such as a second click on the coordinate bar,
            // from pushing another window and attaching listeners twice.
            if(View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<LocationWindow>("Prefabs/UI/Panel/WorldMap/Location Panel", UIMgr.Layer.UI);
                AddEvent();
            }
        }

        private void HandleCloseLocationWindow()
        {
            // Also reached from the go-to handler; the checks make a second close a no-op.
            if (View)
            {
                View.CloseWindow();
                RemoveEvent();
                View = null;
            }
        }

        private void HandleUpdateLocationCoordinate(CurrentCoordinateVO vo)
        {
            if(vo == null)
            {
                return;
            }
            // The coordinate bar sends its update right after the show notification, so the window
            // is already held by then.
            if (View)
            {
                View.UpdateLocationCoordinate(vo.X,vo.Y,vo.Kingdom);
            }
        }

        /// <summary>
        /// The window is closed here and View is cleared, so a later show pushes the window again.
        /// </summary>
        private void GoToButton(CurrentCoordinateVO vo)
        {
            if (vo == null)
            {
                return;
            }
            // The window is closed first, so the notification goes out with no location popup
            // open.
            HandleCloseLocationWindow();
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", vo);
        }

    }
}
