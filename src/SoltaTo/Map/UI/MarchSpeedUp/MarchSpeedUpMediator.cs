/*
 * Mediates the march speed-up window. It opens the window for either the currently selected march
 * or a given queue entry, forwards progress updates to it, and turns item clicks into buy or
 * time-reduction requests. Which march a request targets depends on QueueObj: when it is set, its
 * TargetID is used, and when it is null the ID comes from the current march root. The window is
 * pushed lazily on the first show notification, and event hooks are added at that moment. They
 * come off in OnPreClose, which runs on the window's PreClose broadcast, and hiding clears the
 * item data center and drops both View and QueueObj.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map.UI.MarchSpeedUp
{
    public class MarchSpeedUpMediator : BaseMediator<MarchSpeedUpMediator, MarchSpeedUpWindow>
    {
        public MarchSpeedUpMediator() : base(null) { }

        /// <summary>
        /// Only the in-queue show path sets this. The plain show path and hiding reset it to null,
        /// which makes the use handlers fall back to the current march root.
        /// </summary>
        public MapMarchQueueVO QueueObj { get; private set; }

        /// <summary>
        /// Each hook added here is removed in RemoveEvent. AddEvent runs only when a new window is
        /// pushed, so hooks are not doubled across repeated show notifications.
        /// </summary>
        private void AddEvent()
        {
            Singleton <ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
            Singleton <GlobalEventMgr>.Instance.AddListener<MarchSpeedUpItemVO>(MarchSpeedUpItemView.MarhcingSpeedUpBuy, OnMarchSpeedUpBuy);
            Singleton <GlobalEventMgr>.Instance.AddListener<MarchSpeedUpItemVO>(MarchSpeedUpItemView.MarchingSpeedUpBuyAndUse, OnMarchSpeedUpBuyAndUse);
            Singleton <GlobalEventMgr>.Instance.AddListener<int>(MarchSpeedUpItemView.MarchingSpeedUpUse, OnMarchingSpeedUpUse);
            View.AddListener("PreClose", OnPreClose);
        }

        private void RemoveEvent()
        {
            Singleton <ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
            Singleton <GlobalEventMgr>.Instance.RemoveListener<MarchSpeedUpItemVO>(MarchSpeedUpItemView.MarhcingSpeedUpBuy, OnMarchSpeedUpBuy);
            Singleton <GlobalEventMgr>.Instance.RemoveListener<MarchSpeedUpItemVO>(MarchSpeedUpItemView.MarchingSpeedUpBuyAndUse, OnMarchSpeedUpBuyAndUse);
            Singleton <GlobalEventMgr>.Instance.RemoveListener<int>(MarchSpeedUpItemView.MarchingSpeedUpUse, OnMarchingSpeedUpUse);
            View.RemoveListener("PreClose", OnPreClose);
        }

        /// <summary>
        /// Names the four notifications this mediator reacts to; each one has a matching case in
        /// HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> notificationInterestList = new List<string>();

            notificationInterestList.Add(NotiConst.ShowMarchSpeedUpWindow);
            notificationInterestList.Add(NotiConst.ShowMarchSpeedUpWindowInQueue);
            notificationInterestList.Add("HideMarchSpeedUpWindow");
            notificationInterestList.Add("RefrashMarhcingSpeedUpProgress");
            return notificationInterestList;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case NotiConst.ShowMarchSpeedUpWindow:
                    notification.Receive(HandleShowMarchSpeedUpWindow);
                    break;
                case NotiConst.ShowMarchSpeedUpWindowInQueue:
                    notification.Receive<MapMarchQueueVO>(HandleShowMarchSpeedUpWindowInQueue);
                    break;
                case "HideMarchSpeedUpWindow":
                    notification.Receive(HandleHideMarchSpeedUpWindow);
                    break;
                // This notification carries the new progress and updates the progress bar.
                case "RefrashMarhcingSpeedUpProgress":
                    notification.Receive<LineProgress>(HandleRefrashMarhcingSpeedUpProgress);
                    break;
            }
        }

        /// <summary>
        /// Opens or reuses the window and aims it at the march root currently selected on the map.
        /// The window stays blank when no root is selected or no queue entry matches.
        /// </summary>
        private void HandleShowMarchSpeedUpWindow()
        {
            if (View == null)
            {
                View = Singleton <UIMgr>.Instance.PushUI<MarchSpeedUpWindow>("Prefabs/UI/Panel/WorldMap/MarchSpeedUpBuy Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View == null)
            {
                return;
            }
            QueueObj = null;

            MarchRootEntity curentity = Singleton <MapMarchMgr>.Instance.CurrentMarchRoot;
            
            if (curentity)
            {
                var queueArray = Singleton <MapMarchQueueMgr>.Instance.GetMarchQueueAll();
                // With no queue entries the window stays open but gets neither progress nor items.
                if (queueArray == null || queueArray.Count <= 0)
                {
                    return;
                }

                // For a returning rally attack, the queue's TargetID is matched against ServerID
                // minus 1000000000, e.g. ServerID 1000000042 finds TargetID 42; every other march
                // matches ServerID as is.
                if (curentity.EntityVO.IsBack.Value && curentity.EntityVO.ActionType == MarchActionType.LaunchRallyAttack)
                {
                        //定制编号获取
                    var queue = queueArray.Find(x => x.TargetID == curentity.EntityVO.ServerID - 1000000000);
                    if (queue != null)
                    {
                        View.CurrentMarchID = queue.TargetID;
                        View.InitQueueProgress(queue.Progress);
                        View.InitItemView();
                    }
                }
                else
                {
                    var queue = queueArray.Find(x => x.TargetID == curentity.EntityVO.ServerID);
                    if (queue != null)
                    {
                        View.CurrentMarchID = queue.TargetID;
                        View.InitQueueProgress(queue.Progress);
                        View.InitItemView();
                    }
                }
            }
        }

        /// <summary>
        /// Aims the window at the given queue entry and also stores that entry in the item data
        /// center, which the plain show path does not do.
        /// </summary>
        private void HandleShowMarchSpeedUpWindowInQueue(MapMarchQueueVO vo)
        {
            if (View == null)
            {
                View = Singleton <UIMgr>.Instance.PushUI<MarchSpeedUpWindow>("Prefabs/UI/Panel/WorldMap/MarchSpeedUpBuy Panel", UIMgr.Layer.UI);
                AddEvent();
            }
            if (View == null)
            {
                return;
            }
            QueueObj = vo;
            if (QueueObj != null)
            {
                View.CurrentMarchID = QueueObj.TargetID;
                Singleton <MarchSpeedUpItemDataCenter>.Instance.CurrentMarchQueueVO = QueueObj;
                View.InitQueueProgress(QueueObj.Progress);
                View.InitItemView();
            }
        }

        /// <summary>
        /// Item counts change elsewhere; the list is redrawn only when UpdateItemList returns true
        /// for the changed id and count.
        /// </summary>
        private void OnItemChangedEvent(int id, int count, int variable)
        {
            if (View == null)
            {
                return;
            }
            if (Singleton <MarchSpeedUpItemDataCenter>.Instance.UpdateItemList(id, count))
            {
                View.RefrashItemView(Singleton <MarchSpeedUpItemDataCenter>.Instance.MarchSpeedupList);
            }
        }

        private void HandleRefrashMarhcingSpeedUpProgress(LineProgress progress)
        {
            if (View == null)
            {
                return;
            }
            // A null progress is logged and ignored, so the bar keeps its last value.
            if (progress == null)
            {
                Debuger.LogError("加速过程中，服务器返回时间数据异常");
                return;
            }
            View.RefrashQueueProgress(progress);
        }

        /// <summary>
        /// Does nothing when no window is open. Otherwise it empties the data center before closing
        /// and resets both View and QueueObj, so the next show pushes a fresh window.
        /// </summary>
        private void HandleHideMarchSpeedUpWindow()
        {
            if (View == null)
            {
                return;
            }
            Singleton <MarchSpeedUpItemDataCenter>.Instance.Clear();
            View.CloseWindow();
            View = null;
            QueueObj = null;
        }

        private void OnMarchingSpeedUpUse(int index)
        {
            // The view sends a 1-based index, so index 1 reads entry 0 of the data center.
            var data = Singleton <MarchSpeedUpItemDataCenter>.Instance[index - 1];
            if (QueueObj != null)
            {
                var itemInfoID = data.ItemInfo.ID;
                // The request carries the march ID and the item's ItemInfo.ID. No request is sent
                // when QueueObj is null and no march root is selected.
                BaseProxy<MarchProxy>.Instance.SendDecLineTimeReq(QueueObj.TargetID, itemInfoID);
            }
            else
            {
                MarchRootEntity curentity = Singleton <MapMarchMgr>.Instance.CurrentMarchRoot;
                if (curentity)
                {
                    int iD = curentity.EntityVO.ServerID;
                    // Same rally-return ID adjustment as in HandleShowMarchSpeedUpWindow.
                    if (curentity.EntityVO.IsBack.Value && curentity.EntityVO.ActionType == MarchActionType.LaunchRallyAttack)
                    {
                        iD -= 1000000000; //定制编号获取
                    }

                    var itemInfoID = data.ItemInfo.ID;
                    BaseProxy<MarchProxy>.Instance.SendDecLineTimeReq(iD, itemInfoID);

                }
            }
        }
        
        /// <summary>
        /// Buying is offered only when the item is flagged IsNeedBuy and its gold price is at most
        /// the player's gold; e.g. price 50 with 40 gold shows the AltarText10 message instead.
        /// Confirming sends one purchase of the item's ShopID.
        /// </summary>
        private void OnMarchSpeedUpBuy(MarchSpeedUpItemVO vo)
        {
            int gold = Singleton <ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (vo.IsNeedBuy && (vo.Gold <= gold))
            {
                Singleton <UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText11"), MsgBoxType.MB_OkCancel, string.Empty, string.Empty).OnConfirm(delegate
                    {
                        var item = new ItemsField();
                        item.item_id = vo.ItemInfo.ShopID;
                        item.count = 1;
                        BaseProxy <ShopProxy>.Instance.SendUseBuyTreasureReq(item);
                    });
            }
            else
            {
                Singleton <UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MsgBoxType.MB_OkCancel, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Applies the same gold check as OnMarchSpeedUpBuy, then sends the time-reduction request
        /// directly with ItemInfo.ID; no separate purchase request is sent from here.
        /// </summary>
        private void OnMarchSpeedUpBuyAndUse(MarchSpeedUpItemVO vo)
        {
            int gold = Singleton <ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            if (vo.IsNeedBuy && (vo.Gold <= gold))
            {
                if (QueueObj != null)
                {
                    var itemInfoID = vo.ItemInfo.ID;
                    BaseProxy<MarchProxy>.Instance.SendDecLineTimeReq(QueueObj.TargetID, itemInfoID);
                }
                else
                {
                    MarchRootEntity curentity = Singleton <MapMarchMgr>.Instance.CurrentMarchRoot;
                    if (curentity)
                    {
                        int iD = curentity.EntityVO.ServerID;
                        if (curentity.EntityVO.IsBack.Value && curentity.EntityVO.ActionType == MarchActionType.LaunchRallyAttack)
                        {
                            iD -= 1000000000; //定制编号获取
                        }

                        var itemInfoID = vo.ItemInfo.ID;
                        BaseProxy<MarchProxy>.Instance.SendDecLineTimeReq(iD, itemInfoID);
                    }
                }
            }
            else
            {
                Singleton <UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MsgBoxType.MB_OkCancel, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Runs from the window's PreClose broadcast. It clears the data center and its stored
        /// queue entry and unhooks every listener added in AddEvent.
        /// </summary>
        private void OnPreClose()
        {
            Singleton <MarchSpeedUpItemDataCenter>.Instance.Clear();
            Singleton <MarchSpeedUpItemDataCenter>.Instance.CurrentMarchQueueVO = null;
            RemoveEvent();
        }
    }
}
