/*
 * Opens the march troop-detail window in response to two show notifications. One reads the
 * currently selected march root from MapMarchMgr, and the other carries a TroopsInfo. The window
 * is pushed only when none is open, and its PreClose listener is attached at that moment. When the
 * window's PreClose fires, the listener is removed and View is cleared, so the next show pushes a
 * new window.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;

namespace SoltaTo.Map.UI
{
    public class MarchTroopsDetailMediator : BaseMediator<MarchTroopsDetailMediator, MarchTroopDetailWindow>
    {
        public MarchTroopsDetailMediator() : base(null) { }

        private void AddEvent()
        {
            // The Unity object test skips hooking when PushUI returned no window.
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
            View = null;
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> notificationInterestList = new List<string>();

            notificationInterestList.Add(NotiConst.ShowMarchTroopDetailWindow);
            notificationInterestList.Add(NotiConst.ShowMarchTentTroopDetailWindow);
            notificationInterestList.Add("HideMarchTroopDetailWindow");

            return notificationInterestList;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case NotiConst.ShowMarchTroopDetailWindow:
                    notification.Receive(HandleShowMarchTroopDetailWindow);
                    break;
                case NotiConst.ShowMarchTentTroopDetailWindow:
                    notification.Receive<TroopsInfo>(HandleShowMarchTentTroopDetailWindow);
                    break;
            }
        }

        /// <summary>
        /// If no march root is selected, the method returns after pushing and leaves the window
        /// open without data.
        /// </summary>
        private void HandleShowMarchTroopDetailWindow()
        {
            if (View == null)
            {
                View = Singleton <UIMgr>.Instance.PushUI<MarchTroopDetailWindow>("Prefabs/UI/Panel/WorldMap/MarchTroopsDetail Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View == null)
            {
                return;
            }

            MarchRootVO vo = null;
            if (Singleton <MapMarchMgr>.Instance.CurrentMarchRoot)
            {
                vo = Singleton <MapMarchMgr>.Instance.CurrentMarchRoot.EntityVO;
            }

            if (vo == null)
            {
                return;
            }

            View.InitView(vo);
        }

        /// <summary>
        /// Unlike the other show path, the troop data comes with the notification, so nothing is
        /// read from MapMarchMgr.
        /// </summary>
        private void HandleShowMarchTentTroopDetailWindow(TroopsInfo info)
        {
            if (View == null)
            {
                View = Singleton<UIMgr>.Instance.PushUI<MarchTroopDetailWindow>("Prefabs/UI/Panel/WorldMap/MarchTroopsDetail Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View == null)
            {
                return;
            }

            View.InitView(info);
        }
    }
}
