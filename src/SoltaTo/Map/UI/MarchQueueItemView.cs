/*
 * Shows one row of the world-map march queue: what the march is doing, a countdown with a progress
 * bar, an icon that moves the camera, and a function button. Row Index is one-based and points
 * into the shared list from MapMarchQueueMgr.GetMarchQueueAll(), so Index 1 reads list[0]. Every
 * handler re-reads that list and checks the bounds first, so a row whose entry has already been
 * removed does nothing. UpdateInfo fills the row from the entry's WorldQueueData and attaches
 * UpdateViewInfo/EndTimeForViewInfo as timer callbacks. OnItemHide detaches them when the row is
 * recycled. When a countdown ends, the entry is removed and "UpdateMarchQueue" makes the window
 * rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MarchQueueItemView : LoopItem
    {
        public const string MarchProgressBar = "MarchProgressBar";
        public const string ButtonFunction = "ButtonFunction";
        /// <summary>
        /// Child paths are relative to the row root, so this label is found at
        /// "ButtonFunction/LabelFuncName".
        /// </summary>
        public const string LabelFuncName = ButtonFunction + "/" + "LabelFuncName";
        public const string SpriteRedFlag = "SpriteRedFlag";
        public const string LabelActionName = "LabelActionName";
        public const string LabelRemainTime = "LabelRemainTime";

        public const string Background = MarchProgressBar + "/" + "Background";

        private int remainingTime;
        private int totalTime;

        /// <summary>
        /// Cached on first access to the window property; after that the mediator is not asked
        /// again.
        /// </summary>
        private MarchQueueWindow m_window;

        public MarchQueueWindow window
        {
            get { return this.m_window ?? (this.m_window = BaseMediator<MarchQueueMediator, MarchQueueWindow>.Instance.View); }
        }

        /// <summary>
        /// The row's layout height is the pixel height of the Background widget under the progress
        /// bar. MarchQueueWindow adds 5 to it as row spacing.
        /// </summary>
        public float Height
        {
            get { return this.transform.Find(Background).GetComponent<UIWidget>().height; }
        }

        protected override void OnInit()
        {
            this.Trans.Init(MarchProgressBar,
                ButtonFunction,
                LabelFuncName,
                SpriteRedFlag,
                LabelActionName,
                LabelRemainTime,
                Background);

            this.InitEvent();
        }

        /// <summary>
        /// Removing the NGUI UIDragScrollView means drags that start on this row no longer move the
        /// surrounding scroll view.
        /// </summary>
        private void Start() 
        {
            var drag = GetComponent<UIDragScrollView>();
            if (drag) Destroy(drag);
        }

        private void InitEvent()
        {
            Trans[SpriteRedFlag].onClick = OnClickSpirteRedFlag;
            Trans[ButtonFunction].onClick = OnClickButtonFunction;
        }

        

        /// <summary>
        /// For footprint targets the camera goes to the live march if it can be found. Otherwise,
        /// and for every other target type, it goes to the entry's stored target tile.
        /// </summary>
        private void OnClickSpirteRedFlag()
        {
            /*当前移动的行军目标和正在进行的行军目标一致时，才去回到摄像机的当前视野。否则类似集结，加入集结等事件会导致意外的跳转*/
            List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            // Index 0 or an Index past the list end is rejected as well as an empty list, because
            // list[Index-1] would be out of range.
            if (list.Count <= 0 || Index-1 <0 || Index-1 >=list.Count)
            {
                Debuger.Log("当前没有行军队列");
                return;
            }
            
            MapMarchQueueVO queueVO = list[Index-1];

            if (queueVO.TargetType == MarchTargetType.FootPrint)
            {
                March march = Singleton<MapMarchMgr>.Instance.GetMapMarch(queueVO.TargetID);
                if (march == null)   //march为null的代表此时此刻从服务器上获取到目标行军数据，但是march没有添加进去，可能我们还在计算march的数据，此时只能模拟一次点击操作
                    march = Singleton<MapMarchMgr>.Instance.GetMapMarch(queueVO.TargetID + 1000000000);
                // If neither lookup finds a march, only a rally-attack entry still moves the
                // camera, to its target tile. Every other action type just logs and returns.
                if (march == null)
                {
                    Debuger.Log("march=null");
                    if (queueVO.ActionType == MarchActionType.LaunchRallyAttack)
                    {
                        CurrentCoordinateVO vo = new CurrentCoordinateVO()
                        {
                            X = (int) queueVO.TargetTilePos.x,
                            Y = (int) queueVO.TargetTilePos.y
                        };
                        AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
                    }

                    return;
                }
             
                if (march.MarchRoot == null)
                {
                    Debuger.Log("march.MarchRoot=null");
                    return;
                }

                //增加一些条件进行剔除，如果行军的目标城堡一样且是非回城，非释放状态，非显示状态，发起回城命令
                if (march.MarchRoot.EntityVO.TargetPos == Singleton<TileGridDataMgr>.Instance.SelfCastlePos &&
                    march.EntityVO.ActionType == MarchActionType.Attack && !march.IsEntirelyRelease() &&
                    !march.IsShow)
                {
                    // In this case the camera goes to the march root's start position, with no
                    // simulated tile click.
                    CurrentCoordinateVO vo = new CurrentCoordinateVO()
                    {
                        X = (int) march.MarchRoot.EntityVO.StartPos.x,
                        Y = (int) march.MarchRoot.EntityVO.StartPos.y
                    };
                    AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
                }
                else
                {                    
                    // The march's world position comes from its entity object when one exists, or
                    // else from the root's last recorded transform. It is then converted to tile
                    // coordinates.
                    Vector3 vector3 = march.MarchRoot.EntityObj == null ? march.MarchRoot.LastTransform.position : march.MarchRoot.EntityObj.transform.position;
                Vector2 vector2 = CoordinateTransformationUtil.WorldPointToTiledPosition(vector3);
                // Unlike the start-position jump above, this one asks for a simulated tile click
                // and passes the queue target type.
                CurrentCoordinateVO vo = new CurrentCoordinateVO()
                {
                    X = (int)vector2.x,
                    Y = (int)vector2.y,
                    IsSimulateClickTile = true,
                    QueueType = (int)queueVO.TargetType,
                };

                AppFacade.Instance.SendNotification("TransmitCoordinate", vo);

                //集结攻击时，需启用新的XY计算方式即构建行军时的目的地
                if (march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack)
                {
                    Singleton<MapScenceController>.Instance.LookAtMarchRoot(march.EntityVO.ServerID, vector2);
                }
                else
                {                    
                    Singleton<MapScenceController>.Instance.LookAtMarchRoot(queueVO.TargetID, vector2);
                }
            }
        }
            else
            {
                // Non-footprint targets use the tile stored on the queue entry directly.
                CurrentCoordinateVO vo = new CurrentCoordinateVO()
                {
                    X = (int)queueVO.TargetTilePos.x,
                    Y = (int)queueVO.TargetTilePos.y,
                    IsSimulateClickTile = true,
                    QueueType = (int)queueVO.TargetType,
                };

                AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
            }
        }

        /// <summary>
        /// Button ID taken from WorldQueueData.Button in UpdateInfo; it is used as the key into
        /// MapNotifyPublic.FuncDic. Until UpdateInfo runs, the lookup uses -1.
        /// </summary>
        private int FunctionMessageID = -1;

        /// <summary>
        /// Sends the notification name mapped to this row's button ID, with the row's queue entry
        /// as the body.
        /// </summary>
        private void OnClickButtonFunction()
        {
            if (!MapNotifyPublic.FuncDic.ContainsKey(FunctionMessageID)) return;
           
            List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            // Like the red flag handler, a stale row whose entry was already removed is ignored.
            if (Index - 1 < 0 || Index - 1 >= list.Count) return;
            MapMarchQueueVO queueVO = list[Index - 1];
            AppFacade.Instance.SendNotification(MapNotifyPublic.FuncDic[FunctionMessageID], queueVO);
        }

        /// <summary>
        /// Seeds the local countdown and then starts the one-second repeating timer.
        /// </summary>
        public void OpenTimer(int totaltime, int remaintime)
        {
            totalTime = totaltime;
            remainingTime = remaintime;
            OpenTimer();
        }

        private int timeID = -1;
        public void OpenTimer()
        {
            // The returned ID is kept so that TimerCallback can close this same timer.
            timeID = Singleton<TimeMgr>.Instance.ScheduleUpdate(TimerCallback, 1f, true);
        }

        /// <summary>
        /// Each tick subtracts one second before drawing. For example, starting at 3 the row shows
        /// 2, 1 and 0, and at 0 the timer is closed and the entry is removed.
        /// </summary>
        private void TimerCallback()
        {
            remainingTime--;
            UpdateViewInfo(remainingTime, this.totalTime);
            if (remainingTime <= 0)
            {
                Singleton<TimeMgr>.Instance.Close(timeID);
                this.EndTimeForViewInfo();
            }
        }

        /// <summary>
        /// 更新界面显示信息
        /// </summary>
        public void UpdateViewInfo(int remainingTime,int TotalTime)
        {
            // Skips drawing when the mediator no longer has a window.
            if (!window) return;

            Trans[LabelRemainTime].label.text = DataUtil.SecondsFormat(remainingTime);
            // The fill is the elapsed fraction. For example, TotalTime 100 and remainingTime 25
            // give (100-25)/100 = 0.75.
            Trans[MarchProgressBar].progressBarValue= (float)(TotalTime - remainingTime) / (float)(TotalTime);
        }

        /// <summary>
        /// Disposes the entry and removes it from the shared list, then sends the list out. The
        /// mediator rebuilds the window with the new count.
        /// </summary>
        private void EndTimeForViewInfo()
        {
            List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            if (Index - 1 >= 0 && Index - 1 < list.Count)
            {
                MapMarchQueueVO queueVO = list[Index - 1];
                Debuger.Log("queue time out:" + list.Count + ":" + (Index - 1) + ":" + queueVO.TargetID);
                queueVO.Dispose();
                list.RemoveAt(Index - 1);
                AppFacade.Instance.SendNotification("UpdateMarchQueue", list);
            }
        }

        private TimeInfo timeInfo = new TimeInfo();
        private void OnTimer(TimeDataMgr.TimerProgress func)
        {
            func(ref timeInfo);
            if (!timeInfo.IsTimeEnd)
            {
                Trans[LabelRemainTime].label.text = DataUtil.SecondsFormat(timeInfo.RemainTime);
                Trans[MarchProgressBar].progressBarValue = timeInfo.TimeProgress;
            }
            else
            {
                List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
                if (Index - 1 >= 0 && Index - 1 < list.Count)
                {
                    list.RemoveAt(Index - 1);
                    AppFacade.Instance.SendNotification("UpdateMarchQueue", list);
                }
            }
        }

        /// <summary>
        /// Stores the one-based index and a zero size, fills the row, and then lets the base class
        /// update its widgets.
        /// </summary>
        public override void Init(int index)
        {
            _index = index;
            _size = Vector2.zero;
            UpdateInfo();
            UpdateBaseWidget();
        }

        public void UpdateInfo()
        {
            List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            if (list.Count <= 0 || Index - 1 < 0 || Index - 1 >= list.Count)
            {
                Debuger.Log("当前没有行军队列");
                return;
            }

            MapMarchQueueVO vo = list[Index - 1];
            if (vo == null)
            {
                Debuger.LogError("行军队列丢失");
                return;
            }

            if (vo.WorldQueueData == null)
            {
                Debuger.LogError("行军队列配置信息丢失");
                return;
            }
           

            // Request must hold exactly two codes. The first picks the action label and the second
            // picks the time display; any other length leaves the row unfilled.
            List<int> actionPbList = vo.WorldQueueData.Request;
            if (actionPbList.Count != 2)
            {
                Debuger.LogError("行军队列配置表配置错误");
                return;
            }

            // Code 2 shows the target tile as "TO X:.. Y:..", and code 3 shows the entry's
            // localized Text. Other codes leave the label as it was.
            if (actionPbList[0] == 2)
            {
                Trans[LabelActionName].text = string.Format("TO X:{0} Y:{1}", vo.TargetTilePos.x, vo.TargetTilePos.y);
            }
            else if (actionPbList[0] == 3)
            {
                Trans[LabelActionName].text = vo.WorldQueueData.Text.XLAT();
            }

            // Code 1 draws the entry's current time once and then follows its timer. Code 2 shows
            // the target coordinates in the time label with a full bar.
            if (actionPbList[1] == 1)
            {
                UpdateViewInfo(vo.QueueTimeInfo.RemainTime, vo.QueueTimeInfo.TotalTime);
                // This row's handler pair is detached before it is opened again, so calling
                // UpdateInfo again on the same row re-registers the pair.
                vo.DettachTimer(UpdateViewInfo, EndTimeForViewInfo);
                vo.OpenTimer(UpdateViewInfo, EndTimeForViewInfo);
            }
            else if (actionPbList[1] == 2)
            {
                Trans[LabelRemainTime].label.text = string.Format("X:{0} Y:{1}", vo.TargetTilePos.x, vo.TargetTilePos.y);
                Trans[MarchProgressBar].progressBarValue = 1f;
            }

            // The button caption, the icon sprite and FunctionMessageID all come from the same
            // WorldQueueData, so the click handler uses the button that is shown.
            Trans[LabelFuncName].text = PB.Table.TableDataMgr.GetTable<PB.Table.WorldButtonTable>().GetData(vo.WorldQueueData.Button).Name.XLAT();
            Trans[SpriteRedFlag].spriteName = vo.WorldQueueData.Icon;
            FunctionMessageID = vo.WorldQueueData.Button;
        }

        //当前条目隐藏的时候(item被移出屏幕被回收才会触发)
        public override void OnItemHide()
        {
            // Detaches this row's callbacks from its entry so that a recycled row stops receiving
            // that entry's time updates.
            List<MapMarchQueueVO> list = Singleton<MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            if (Index - 1 >= 0 && Index - 1 < list.Count && list[Index - 1] != null)
            {
                list[Index - 1].DettachTimer(UpdateViewInfo, EndTimeForViewInfo);
            }
        }
    }
}
