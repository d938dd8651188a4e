/*
 * Shows a march's remaining time as a progress bar and label, plus a looped list of speed-up
 * items. Progress starts from a LineProgress through OpenTimer, then advances on each TimeDataMgr
 * timer tick. It is also rewritten whenever the march queue changes for CurrentMarchID, and all
 * three paths update the same timeInfo. When the time runs out the window closes itself, and
 * OnPreClose unhooks the timer and queue events and broadcasts PreClose to the mediator.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using DG.Tweening;
using System;

namespace SoltaTo.Map.UI.MarchSpeedUp
{
    public class MarchSpeedUpWindow : UIPopup
    {
        public const string SpriteProgress = "Progress";
        public const string LabelTimeProgress = "Progress/TimeLabel";

        public const string ScrollView = "ScrollViewItemList";
        public const string Grid = "ScrollViewItemList/Grid";

        public const string TextureBlur = "TextureBlur";
        private LoopTool loopTool;

        private int timeID = -1;

        private int remainingTime;
        private int totalTime;

        /// <summary>
        /// Shared by OpenTimer, OnTimer and OnMarchQueueChangedEvent; GetProgress and the tick
        /// delegate update it in place through ref.
        /// </summary>
        private TimeInfo timeInfo = new TimeInfo();

        /// <summary>
        /// Queue changes are matched against this ID; the mediator sets it before initializing
        /// progress.
        /// </summary>
        public int CurrentMarchID { get; set; }

        protected override void OnInit()
        {
            Trans.Init(LabelPopUpTitle, SpriteProgress,
                LabelTimeProgress, ScrollView, Grid);

            loopTool = Trans[Grid].GetComponent <LoopTool>();
            InitEvent();
            SetPopUpTitleText("MarchSpeedups");
        }

        private void InitEvent()
        {
            // Tapping the blurred background goes through the mediator's hide notification rather
            // than closing the window directly.
            Trans[TextureBlur].onClick = OnClickButtonBack;
            Singleton <MapMarchQueueMgr>.Instance.OnMarchQueueChanged += OnMarchQueueChangedEvent;
        }

        private void RemoveEvent()
        {
            Singleton <MapMarchQueueMgr>.Instance.OnMarchQueueChanged -= OnMarchQueueChangedEvent;
        }

        private void OnClickButtonBack()
        {
            AppFacade.Instance.SendNotification("HideMarchSpeedUpWindow");
        }

        private void Test()
        {
            loopTool.Init(5, ItemInitCallBack);
        }

        public void InitQueueProgress(LineProgress progress)
        {
            OpenTimer(progress);
        }

        public void RefrashQueueProgress(LineProgress progress)
        {
            OpenTimer(progress);
        }

        public void OpenTimer(LineProgress progress)
        {
            // The start time is moved back by the time already passed, e.g. server time 1000 with
            // pass_time 40 gives start 960.
            timeInfo.StartTime = Singleton <TimeDataMgr>.Instance.ServerTime - progress.pass_time;
            timeInfo.PassTime = progress.pass_time;
            timeInfo.TotalTime = progress.total_time;
            Singleton <TimeDataMgr>.Instance.GetProgress(ref timeInfo);
            UpdateTimerProgressBarInfo(timeInfo);
            // Removing before adding keeps OnTimer subscribed only once, however often progress is
            // reopened or refreshed.
            Singleton <TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            Singleton <TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }

        private void OnTimer(TimeDataMgr.TimerProgress func)
        {
            // Each tick supplies a progress function, which is applied to timeInfo by ref before
            // the end check.
            func(ref timeInfo);
            if (!timeInfo.IsTimeEnd)
            {
                UpdateTimerProgressBarInfo(timeInfo);
            }
            else
            {
                Singleton <TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
                CloseWindow();
            }
        }

        private void UpdateTimerProgressBarInfo(TimeInfo timeInfo)
        {
            Trans[LabelTimeProgress].label.text = "[b]" + DataUtil.SecondsFormat(timeInfo.RemainTime) + "[-]";
            // The bar fills by the elapsed share: total 100 with 25 remaining gives (100 - 25) /
            // 100 = 0.75.
            Trans[SpriteProgress].sliderValue = (timeInfo.TotalTime - timeInfo.RemainTime) * 1f / timeInfo.TotalTime;
        }

        public void InitItemView()
        {
            // The data center is emptied before the list is rebuilt from fresh data; a null list
            // leaves the grid untouched.
            Singleton <MarchSpeedUpItemDataCenter>.Instance.Clear();
            var list = Singleton <MarchSpeedUpItemDataCenter>.Instance.InitItemListData();
            if (list == null)
            {
                return;
            }
            loopTool.Init(list.Count, ItemInitCallBack);
        }


        public void RefrashItemView(List<MarchSpeedUpItemVO> list)
        {
            if (list == null)
            {
                return;
            }
            loopTool.Refresh(list.Count, ItemInitCallBack);
        }

        private void ItemInitCallBack(LoopItem item, int index)
        {
            item.Init(index);
        }

        public override void OnPreClose()
        {
            Singleton <TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            RemoveEvent();
            Broadcast(PreClose);
        }

        public void CloseWindow()
        {
            Singleton <UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }

        private void OnMarchQueueChangedEvent(List<MapMarchQueueVO> marchQueues)
        {
            LineProgress progress = null;
            // Nothing changes when the list is empty or holds no entry for CurrentMarchID.
            if (marchQueues == null || marchQueues.Count <= 0)
            {
                return;
            }
            var queue = marchQueues.Find(x => x.TargetID == CurrentMarchID);
            if (queue == null)
            {
                return;
            }
            progress = queue.Progress;
            if (progress != null)
            {
                timeInfo.SetLineTime(progress);
                Singleton <TimeDataMgr>.Instance.GetProgress(ref timeInfo);
                UpdateTimerProgressBarInfo(timeInfo);
            }
        }
    }
}
