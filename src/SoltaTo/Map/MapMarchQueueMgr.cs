/*
 * Rebuilds the list of active march queues from each server update and raises OnMarchQueueChanged
 * with that list. Only entries still counting down or in the gathering state are kept. The entries
 * are MapMarchQueueVO objects that subscribe to the shared timer, so the old list is disposed
 * before it is refilled. GetMarchQueueCountAndClear later prunes entries whose time has run out or
 * whose progress was released by Dispose.
 */
using System;
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.Util;
/// 行军队列管理器
namespace SoltaTo.Map {
    public class MapMarchQueueMgr : Singleton<MapMarchQueueMgr> {
        public event Action<List<MapMarchQueueVO>> OnMarchQueueChanged;
        //仅有的行军队列
        private  List<MapMarchQueueVO> marhingQueueList = new List<MapMarchQueueVO>();

		/// <summary>
		/// 更新行军队列
		/// </summary>
		public void UpdateMarchQueue(List<MarchQueue> queueList)
        {
            // Disposing the previous entries unsubscribes their timers; without this step each
            // update would leave the old VOs ticking.
            ClearMarchQueue();

            for (int i = 0; i < queueList.Count; i++)
            {
                MarchQueue marchQueue = queueList[i];
                if (marchQueue.client_action == 0)
                {
                    continue;
                }
                // Remaining time must be positive; for example, total 300 with pass 300 gives 0
                // and the entry is dropped.
                if (marchQueue.progress.total_time - marchQueue.progress.pass_time > 0)//正常状态
                {
                    MapMarchQueueVO vo = new MapMarchQueueVO(marchQueue);
                    marhingQueueList.Add(vo);
                }
                else if (marchQueue.progress.total_time == -1 && marchQueue.progress.pass_time == 0)//采集部队状态
                {
                    MapMarchQueueVO vo = new MapMarchQueueVO(marchQueue);
                    marhingQueueList.Add(vo);
                }
            }

            if (OnMarchQueueChanged != null)
            {
                // The handler receives the live list, which later calls may refill or replace.
                OnMarchQueueChanged.Invoke(marhingQueueList);
            }
        }

		/// <summary>
		/// 获取行军队列
		/// </summary>
		public List<MapMarchQueueVO> GetMarchQueueAll()
        {
            return marhingQueueList;
        }

		/// <summary>
		/// 获取所有的行军队列数
		/// </summary>
		public int GetMarchQueueCountAndClear()
        {
            if (this.marhingQueueList == null)
                return 0;
            if (this.marhingQueueList.Count <= 0)
                return 0;

            // Builds a new list rather than filtering in place, so a list handed out earlier is no
            // longer the one kept here. An entry survives only if its progress has not been
            // disposed and it has either time left or the -1/0 gathering marker; a VO whose timer
            // ended has a null Progress and is dropped.
            marhingQueueList = marhingQueueList.Where(x => { return x.Progress != null && (x.Progress.pass_time - x.Progress.total_time < 0 || x.Progress.total_time == -1 && x.Progress.pass_time == 0); }).ToList();

            return marhingQueueList.Count;
        }

		public int GetMarchQueueCount()
        {
            return marhingQueueList.Count;
        }
        /// <summary>
        /// 清除调用外部计时器
        /// </summary>
        public void RemoveMarchQueueEventAll()
        {
            for (int i = 0; i < marhingQueueList.Count; i++)
            {
                // Only the view callbacks are removed; each VO stays subscribed to the timer.
                marhingQueueList[i].RemoveEvent();
            }
        }

        /// <summary>
        /// 清除行军队列
        /// </summary>
        public void ClearMarchQueue()
        {
            for (int i = 0; i < marhingQueueList.Count; i++)
            {
                marhingQueueList[i].Dispose();
                marhingQueueList[i] = null;
            }

            marhingQueueList.Clear();
        }

    }
}
