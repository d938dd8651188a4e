/*
 * Shows the PVE stage result popup from a PveStageResultVO and wires its buttons. The fight button
 * opens the march window for a PVE stage attack. The hide notification updates the stage data
 * manager, broadcasts the stage unlock effect and closes the window. The data manager's
 * isShowPVEResultWindow flag is set when the popup is shown.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.PVEStage
{
    public class PVEStageResultMediator : BaseMediator<PVEStageResultMediator, PVEStageResultWindow>
    {
        public PVEStageResultMediator() : base(null)
        {

        }

        public override IList<string> ListNotificationInterests()
        {
            return new System.Collections.Generic.List<string>()
            {
                "ShowPVEStageResultWindow",
                "HidePVEStageResultWindow"
            };
        }

        public override void HandleNotification(INotification Notification)
        {
            switch (Notification.Name)
            {
                case "ShowPVEStageResultWindow":
                    Notification.Receive<PveStageResultVO>(HandleShowPVEStageResultWindow);
                    break;
                case "HidePVEStageResultWindow":
                    Notification.Receive(HandleHidePVEStageResultWindow);
                    break;
            }
        }

        void AddEvent()
        {
            // A null View only logs an error; no listener is attached.
            if (View == null)
            {
                Debuger.LogError("PVEStageResultWindow is null!!");
                return;
            }

            View.AddListener("PreClose", OnPreClose);
            View.AddListener(PVEStageResultWindow.ButtonFight, OnButtonFight);
        }

        void OnPreClose()
        {
            // RemoveEvent runs while View is still set, since it needs View to unregister.
            RemoveEvent();
            View = null;
        }

        void OnButtonFight()
        {
            AppFacade.Instance.SendNotification<Map.MarchWindowType>("ShowMarchWindow", Map.MarchWindowType.PVEStageAttack);
        }

        void RemoveEvent()
        {
            if (View == null)
            {
                Debuger.LogError("PVEStageResultWindow is null!!");
                return;
            }

            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(PVEStageResultWindow.ButtonFight, OnButtonFight);
        }

        #region 事件回调 -----------------------------------------------------

        void HandleShowPVEStageResultWindow(PveStageResultVO vo)
        {
            if (vo == null)
                return;

            Singleton<UIMgr>.Instance.PushUIAsync<PVEStageResultWindow>(
                "Prefabs/UI/Panel/PVEStage/PVEStageResult Panel",
                (PVEStageResultWindow view) =>
                {
                    View = view;
                    // If the load yields no window, View stays null and nothing is initialised.
                    if (View == null)
                        return;

                    // The window is filled before its listeners are attached.
                    View.InitWindow(vo);
                    AddEvent();

                },
                UIMgr.Layer.UI);

            // The flag is set right after the asynchronous push starts, before the window exists.
            SingletonMB<PVEStageDataMgr>.Instance.isShowPVEResultWindow = true;
        }

        void HandleHidePVEStageResultWindow()
        {
            // Hiding does nothing when no window is held, so the state update and effect broadcast
            // happen only for an open window.
            if (View)
            {
                SingletonMB<PVEStageDataMgr>.Instance.UpdatePveResultWindowState();
                Singleton<GlobalEventMgr>.Instance.Broadcast("ShowNewStageUnlockEffect");
                View.CloseWindow();
            }
        }

        #endregion

    }
}
