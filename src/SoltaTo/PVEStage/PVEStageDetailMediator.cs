/*
 * Links PVEStageDetailWindow to PureMVC notifications. "ShowPVEStageDetailWindow" carries an int
 * stage ID: the handler pushes the window asynchronously, initialises it with that ID, and
 * subscribes to the window's broadcasts. "HidePVEStageDetailWindow" closes the window if one is
 * open. The window's PreClose broadcast then unsubscribes and clears View, so View is set only
 * between a show and the following close.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;

namespace SoltaTo.PVEStage
{
    public class PVEStageDetailMediator : BaseMediator<PVEStageDetailMediator, PVEStageDetailWindow>
    {
        public PVEStageDetailMediator()
            : base(null)
        {
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> notificationList = new List<string>();
            notificationList.Add("ShowPVEStageDetailWindow");
            notificationList.Add("HidePVEStageDetailWindow");
            return notificationList;
        }

        public override void HandleNotification(INotification Notification)
        {
            switch (Notification.Name)
            {
                case "ShowPVEStageDetailWindow":
                    // The int body of the notification is passed to the handler as the stage ID.
                    Notification.Receive<int>(HandleShowPVEStageDetailWindow);
                    break;
                case "HidePVEStageDetailWindow":
                    Notification.Receive(HandleHidePVEStageDetailWindow);
                    break;
                default:
                    break;
            }
        }

        private void AddEvent()
        {
            // Without a view there is nothing to subscribe to, so an error is logged instead.
            if (View == null)
            {
                Debuger.LogError("PVEStageDetailWindow is null!!");
                return;
            }
            View.AddListener("PreClose", OnPreClose);
            View.AddListener(PVEStageDetailWindow.ButtonFight, OnButtonFight);
            View.AddListener(PVEStageDetailWindow.ButtonAdd, OnButtonAdd);
        }

        private void RemoveEvent()
        {
            if (View == null)
            {
                Debuger.LogError("PVEStageDetailWindow is null!!");
                return;
            }
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(PVEStageDetailWindow.ButtonFight, OnButtonFight);
            View.RemoveListener(PVEStageDetailWindow.ButtonAdd, OnButtonAdd);
        }

        /// <summary>
        /// RemoveEvent runs before View is cleared, because it needs View to unsubscribe.
        /// </summary>
        private void OnPreClose()
        {
            RemoveEvent();
            View = null;
        }

        private void OnButtonFight()
        {
            // Fight opens the march window in PVE stage attack mode.
            AppFacade.Instance.SendNotification("ShowMarchWindow", Map.MarchWindowType.PVEStageAttack);
        }

        private void OnButtonAdd()
        {
        }

        private void HandleShowPVEStageDetailWindow(int id)
        {
            // The callback runs once the panel is loaded. View is assigned before AddEvent because
            // AddEvent subscribes through View.
            Singleton<UIMgr>.Instance.PushUIAsync<PVEStageDetailWindow>("Prefabs/UI/Panel/PVEStage/PVEStageDetail Panel", (PVEStageDetailWindow view) =>
            {
                View = view;
                if (View == null) { return; }
                View.InitWindow(id);
                AddEvent();
            }, UIMgr.Layer.UI);
        }

        private void HandleHidePVEStageDetailWindow()
        {
            // A hide request with no open window does nothing.
            if (View != null)
            {
                View.CloseWindow();
            }
        }
    }
}
