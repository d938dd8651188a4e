/*
 * Connects PureMVC notifications to the march queue window. "ShowMarchQueueWindow" pushes the
 * window prefab and subscribes to its PreClose event. The PreClose handler unsubscribes and clears
 * View, so later "UpdateMarchQueue" and "RemoveOneMarchQueue" notifications are ignored until the
 * window is shown again. "MessageCheckInQueue" passes rally-related entries on to the mass detail
 * view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchQueueMediator : BaseMediator<MarchQueueMediator, MarchQueueWindow>
    {
        public MarchQueueMediator() : base(null)
        {
        }

        private void AddEvent()
        {
            if (View)
            {
                View.AddListener(UIBase.PreClose, OnPreClose);
            }
        }

        private void RemoveEvent()
        {
            if (View)
            {
                View.RemoveListener(UIBase.PreClose, OnPreClose);
            }
        }

        /// <summary>
        /// Clearing View here is what makes the update and remove handlers return early after the
        /// window closes.
        /// </summary>
        private void OnPreClose()
        {
            this.RemoveEvent();
            View = null;
        }

        /// <summary>
        /// HandleNotification has a case for each name in this list; a name left off the list is
        /// never delivered.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            var list = new List<string>();
            list.Add("ShowMarchQueueWindow");
            list.Add("HideMarchQueueWindow");
            list.Add("UpdateMarchQueue");
            list.Add("RemoveOneMarchQueue");
            list.Add("MessageCheckInQueue");

            return list;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "ShowMarchQueueWindow":
                    notification.Receive(HandleShowMarchQueueWindow);
                    break;
                case "HideMarchQueueWindow":
                    notification.Receive(HandleHideMarchQueueWindow);
                    break;
                case "UpdateMarchQueue":
                    notification.Receive(HandleUpdateMarchQueue);
                    break;
                case "RemoveOneMarchQueue":
                    notification.Receive<int>(HandleRemoveOneMarchQueue);
                    break;
                case "MessageCheckInQueue":
                    notification.Receive<MapMarchQueueVO>(HandleMessageCheckInQueue);
                    break;
            }
        }

        /// <summary>
        /// Each show pushes the window again and subscribes to the new View's PreClose.
        /// </summary>
        private void HandleShowMarchQueueWindow()
        {
            View = Singleton<UIMgr>.Instance.PushUI<MarchQueueWindow>("Prefabs/UI/Panel/WorldMap/MarchQueue Panel", UIMgr.Layer.UI);
            this.AddEvent();
        }

        /// <summary>
        /// Reads the count again from MapMarchQueueMgr rather than from the notification body, then
        /// rebuilds the list view with it.
        /// </summary>
        private void HandleUpdateMarchQueue()
        {
            if (View == null)
            {
                return;
            }
            int totalCount = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueCount();
            Debuger.Log("更新队列信息，队列数量:" + totalCount);
            View.UpdateMarchQueueListView(totalCount);
        }

        private void HandleHideMarchQueueWindow()
        {
        }

        /// <summary>
        /// The integer body is passed on as the window's new total row count.
        /// </summary>
        private void HandleRemoveOneMarchQueue(int index)
        {
            if (View)
            {
                View.RemoveOneMarchQueue(index);
            }
        }


        /// <summary>
        /// Only rally launch and rally join action types open the mass detail view, keyed by the
        /// entry's QueueID. Other entries are ignored.
        /// </summary>
        private void HandleMessageCheckInQueue(MapMarchQueueVO vo)
        {
            if (vo.ActionType == MarchActionType.LaunchRallyAttack || vo.ActionType == MarchActionType.PartakeRally || vo.ActionType == MarchActionType.PartakeRallyAttack)
            {
                 AppFacade.Instance.SendNotification("ShowMassDetailFromMap", vo.QueueID);
            }
        }
    }
}
