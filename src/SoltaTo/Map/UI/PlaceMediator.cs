/*
 * Drives the placement window used for moving a city and for placing union buildings.
 * ShowPlaceWindow stores the MoveCityType and pushes the window on the System layer if none is
 * open. MessagePlaceLoadObject then loads the world-table entity to preview. A confirm button is
 * accepted only while the window's IsPlacedSuccess is true, and it sends an end notification
 * before closing the window; cancel just closes it. The window's PreClose broadcast unhooks the
 * listeners and clears View, so the next show pushes a new window.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    public class PlaceMediator : BaseMediator<PlaceMediator, PlaceWindow>
    {
        public PlaceMediator() : base(null)
        {            
        }

        public override System.Collections.Generic.IList<string> ListNotificationInterests()
        {
            var arr = new System.Collections.Generic.List<string>();
            arr.Add("ShowPlaceWindow");
            arr.Add("HidePlaceWindow");
            arr.Add("MessagePlaceLoadObject");
            return arr;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowPlaceWindow":
                    // The body of the show notification decides which end notification a move-city
                    // confirm sends later.
                    notification.Receive<MoveCityType>(HandleShowPlaceWindow);
                    break;

                case "HidePlaceWindow":
                    notification.Receive(HandleHidePlaceWindow);
                    break;

                case "MessagePlaceLoadObject":
                    // The body is a WorldTable ID, which is passed on to the window's
                    // LoadPlacedObject.
                    notification.Receive<int>(HandlePlaceLoadObject);
                    break;

                default:
                    break;
            }
        }

        private void AddEvent()
        {
            if (View)
            {
                View.AddListener(PreClose, OnPreClose);
                View.AddListener(PlaceWindow.MessageMoveCity, OnButtonMoveCityClick);
                View.AddListener(PlaceWindow.MessagePlace, OnButtonPlaceClick);
                View.AddListener(PlaceWindow.ButtonCancel, OnButtonCancelClick);
            }
        }

        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(PreClose, OnPreClose);
                View.RemoveListener(PlaceWindow.MessageMoveCity, OnButtonMoveCityClick);
                View.RemoveListener(PlaceWindow.MessagePlace, OnButtonPlaceClick);
                View.RemoveListener(PlaceWindow.ButtonCancel, OnButtonCancelClick);
            }
        }

        private void OnPreClose()
        {
            RemoveEvent();
            View = null;
        }

        private void OnButtonMoveCityClick()
        {
            if (View == null)
                return;

            if (View.IsPlacedSuccess)
            {
                // Normal sends MessageMapMoveCityEnd and Invited sends
                // MessageMoveCityToTerritoryEnd. Any other type sends neither but still closes the
                // window.
                if (moveCityType == MoveCityType.Normal)
                {
                    AppFacade.Instance.SendNotification("MessageMapMoveCityEnd");
                }
                else if (moveCityType == MoveCityType.Invited)
                {
                    AppFacade.Instance.SendNotification("MessageMoveCityToTerritoryEnd");
                }


                HandleHidePlaceWindow();
            }
        }

        private void OnButtonPlaceClick()
        {
            if (View == null)
                return;

            // A confirm made while the footprint is not placeable is ignored, and the window stays
            // open.
            if (View.IsPlacedSuccess)
            {
                AppFacade.Instance.SendNotification("MessagePlaceEntityEnd");
                HandleHidePlaceWindow();
            }
        }

        private void OnButtonCancelClick()
        {
            HandleHidePlaceWindow();
        }

        /// <summary>
        /// Written on every show and read only when the move-city button is confirmed.
        /// </summary>
        MoveCityType moveCityType;

        private void HandleShowPlaceWindow(MoveCityType type)
        {
            moveCityType = type;

            // A second show while the window is open only updates moveCityType.
            if (!View)
            {
                View = UIMgr.Instance.PushUI<PlaceWindow>("Prefabs/UI/Panel/WorldMap/Place Panel", UIMgr.Layer.System);
                AddEvent();
            }
        }

        private void HandleHidePlaceWindow()
        {
            // Closing is asked of the window itself, which pops itself from the System layer.
            if (View)
            {

                View.CloseWindow();
            }
        }

        private void HandlePlaceLoadObject(int entityId)
        {
            if (View)
            {
                // The selection is refreshed right after loading, so IsPlacedSuccess and the
                // buttons match the new footprint before the next LateUpdate.
                View.LoadPlacedObject(entityId);
                View.UpdateSelection();
            }
        }
    }
}
