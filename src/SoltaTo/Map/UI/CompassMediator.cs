/*
 * Shows and hides the world compass window on notifications and turns a compass click into a
 * camera jump. A click builds a coordinate from the player's castle tile and sends it as
 * TransmitCoordinate, after clearing any march the camera was set to look at.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class CompassMediator : BaseMediator<CompassMediator, CompassWindow>
    {
        public CompassMediator() : base(null) { }

        void AddEvent()
        {
            if (View)
            {
                View.AddListener(CompassWindow.SpriteCompass, OnCompass);
            }
        }

        void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(CompassWindow.SpriteCompass, OnCompass);
            }
        }

        #region notifications
        public override IList<string> ListNotificationInterests()
        {
            List<string> notiList = new List<string>();
            notiList.Add("ShowWorldCompassWindow");
            notiList.Add("HideWorldCompassWindow");
            return notiList;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowWorldCompassWindow":
                    notification.Receive(() =>
                    {
                        HandleShowWorldCompassWindow();
                    });
                    break;
                case "HideWorldCompassWindow":
                    notification.Receive(() =>
                    {
                        HandleHideWorldCompassWindow();
                    });
                    break;
                default:
                    break;
            }
        }
        #endregion

        void HandleShowWorldCompassWindow()
        {
            // The window is pushed on every show notification, and listeners are attached only
            // after View holds the new window.
            View = Singleton<UIMgr>.Instance.PushUI<CompassWindow>("Prefabs/UI/Panel/WorldMap/Compass Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        void HandleHideWorldCompassWindow()
        {
            if (View)
            {
                // The window is closed before its listener is removed, and View is cleared so
                // OnCompass returns early afterwards.
                View.CloseWindow();
                RemoveEvent();
                View = null;
            }
        }

        void OnCompass()
        {
            if(View == null)
            {
                return;
            }
            // The castle position is cast to int, which drops the fraction toward zero; for
            // example 12.7, 40.2 becomes 12, 40.
            CurrentCoordinateVO vo = new CurrentCoordinateVO() { X = (int)Singleton<TileGridDataMgr>.Instance.SelfCastlePos.x, Y = (int)Singleton<TileGridDataMgr>.Instance.SelfCastlePos.y };
            if (Singleton<MapScenceController>.Instance.CurrentCameraLookAtMarch != null) {
                Singleton<MapScenceController>.Instance.CurrentCameraLookAtMarch = null;
            }
            // The location popup's go-to flow sends the same TransmitCoordinate notification.
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", vo);
        }
    }
}
