/*
 * Wraps one server march queue: it copies the id, target, position, owner and progress, converts
 * the numeric type and action to enums, and looks up its table row by action and march step. When
 * time remains, it subscribes to TimeDataMgr's timer event. On each tick it advances the shared
 * progress object and reports remaining and total time to the view callbacks attached through
 * OpenTimer(onUpdate, onEnd). When the time runs out, or the progress has been released, it fires
 * OnEndTime and disposes itself, which unsubscribes and nulls Progress so the manager's pruning
 * drops it.
 */
using System;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System.Linq;
using UnityEngine;

/// <summary>
/// 行军队列的VO
/// </summary>
namespace SoltaTo.Map
{
    public class MapMarchQueueVO : IDisposable
    {
        public MapMarchQueueVO(MarchQueue marchQueue) {
            this.QueueID    = marchQueue.id;
            this.TargetID   = marchQueue.dest_id;
            // Enum.ToObject accepts any integer, so a value with no named member still converts
            // without error.
            this.TargetType = (MarchTargetType)Enum.ToObject(typeof(MarchTargetType), marchQueue.type);
            this.ActionType = (MarchActionType)Enum.ToObject(typeof(MarchActionType), marchQueue.client_action);

            this.TargetTilePos = new Vector2(marchQueue.pos.x, marchQueue.pos.y);
            this.Progress = marchQueue.progress;
            this.PlayerInfo       = marchQueue.owner;

            // Reads the fields assigned above, so those must be set first; the step result then
            // serves as the owner key for the table lookup below.
            StepType = MapDataUtil.GetMarchStepType(this);
            //行军类型
            int worldOwner = (int)StepType; 
            //判断是玩家自己的地块还是别人家,在根据行动找对应的队列数据
            WorldQueueData = TableDataMgr.GetTable<WorldQueueTable>().GetDataByActionAndTargetOwner(marchQueue.client_action, worldOwner);
            //标记队列类型
            InitQueueType();

            // Queues without remaining time, such as gathering entries with total time -1, get no
            // timer subscription and never fire OnEndTime.
            if (marchQueue.progress.total_time - marchQueue.progress.pass_time > 0) {
                //打开计时器
                InitTimeInfo();
                OpenTimer();
            }
        }

        /// <summary>
        /// 队列内部ID
        /// </summary>
        public int QueueID { get; set; }
        /// <summary>
        /// 目标地块id
        /// </summary>
        public int TargetID { get; set; }
        /// <summary>
        /// 目标类型
        /// </summary>
        public MarchTargetType TargetType { get; set; }
        /// <summary>
        /// 行军类型
        /// </summary>
		public MarchActionType ActionType { get; set; }

        public Vector2 TargetTilePos { get; private set; }

        /// <summary>
        /// 行军进度
        /// </summary>
        public LineProgress Progress { get; set; }

        /// <summary>
        /// 玩家的信息
        /// </summary>
        public BitPlayer PlayerInfo { get; private set; }

        /// <summary>
        /// 查表数据
        /// </summary>
        public WorldQueuePB WorldQueueData { get; private set; }
        //计时器数据
		private TimeInfo timeInfo = new TimeInfo();
        public TimeInfo QueueTimeInfo { get { return timeInfo; } }

        /// <summary>
        /// Copied from Progress when the timer opens, and used as the fixed total for view updates
        /// and for pass_time.
        /// </summary>
        private int totalTime;
        private bool isOpenTimer;

        /// 计时更新时事件
        public Action<int, int> OnUpdateViewInfo;
        public Action OnEndTime;
        /// 行军阶段
        public MarchStepType StepType { get; set; }

		/// <summary>
		/// 初始化对位状态
		/// </summary>
		public void InitQueueType() {
    
        }

        //装备计时器
        private void InitTimeInfo() {
            timeInfo.SetLineTime(Progress);
            // TimeDataMgr fills timeInfo through the ref, so the remaining time is current before
            // the first tick.
            Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
        }

        ///  开启计数器
        private void OpenTimer() {
            // The guard prevents a second subscription of OnTimer, which would make each tick run
            // twice.
            if (!isOpenTimer) {
                totalTime = Progress.total_time;
                Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
                isOpenTimer = true;
            }
        }

        void OnTimer(TimeDataMgr.TimerProgress func) {
            if (timeInfo == null) { return; }
            // The timer hands over a delegate that advances timeInfo by reference; the checks
            // below read the updated values.
            func(ref timeInfo);
            if (!timeInfo.IsTimeEnd) {
                //更新视图
                if(OnUpdateViewInfo != null)
                    OnUpdateViewInfo(timeInfo.RemainTime, totalTime);

                if (Progress != null) {
                    // Writes elapsed time back into the server progress object; for example, total
                    // 600 with 450 remaining gives pass_time 150.
                    Progress.pass_time = (totalTime - timeInfo.RemainTime);
                } else {
                    if (OnEndTime != null) {
                        OnEndTime();
                    }
                    Dispose();
                }

            } else {
                if (OnEndTime != null) {
                    OnEndTime();
                }
                Dispose();
            }
        }


        ///打开队列  
        public void OpenTimer(Action<int,int> onUpdate,Action onEnd) {
            // Replaces any callbacks attached earlier; the timer subscription itself is
            // unaffected.
            this.OnUpdateViewInfo = onUpdate;
            this.OnEndTime = onEnd;
        }
        /// 关闭计时器
        public void DettachTimer(Action<int, int> onUpdate, Action onEnd) {
            // Both callbacks are cleared whatever arguments are passed.
            this.OnUpdateViewInfo = null;
            this.OnEndTime = null;
        }

        ///<summary>
        ///移除事件
        ///</summary>
        public void RemoveEvent() {
            if (this.OnUpdateViewInfo != null) {
                this.OnUpdateViewInfo.GetInvocationList().ToList().Clear();
                this.OnUpdateViewInfo = null;
            }
            if (this.OnEndTime != null) {
                this.OnEndTime.GetInvocationList().ToList().Clear();
                this.OnEndTime = null;
            }
        }

        public void Dispose() {
            this.OnUpdateViewInfo = null;
            this.OnEndTime = null;
            // Unsubscribing here stops OnTimer from being called again; nulling Progress is what
            // GetMarchQueueCountAndClear uses to drop this entry.
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            Progress = null;
            WorldQueueData = null;
        }
    }
}
