/*
 * PureMVC mediator that handles PVE map clicks and march setup. While registered it listens to
 * camera clicks. A click on a mission-tagged object opens the stage detail, unless the previous
 * stage has no stars. The attack notification starts a march between a fixed point and the fight
 * stage's position and stores the server start time. UpdatePVEMarchRoot recreates that march from
 * the stored start time if marchEndTime has not yet passed.
 */
using PureMVC.Interfaces;
using SoltaTo.Map;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.PVEStage
{
    public class PVEStageMediator : BaseMediator<PVEStageMediator, MonoBehaviour>
    {
        /// <summary>
        /// Passes null as the view component, so the handlers here use singletons instead of a
        /// view.
        /// </summary>
        public PVEStageMediator()
            : base(null)
        { }

        public override void OnRegister()
        {
            Singleton<GameCameraMgr>.Instance.OnClickEvent += OnSceneClickEvent;
        }

        public override void OnRemove()
        {
            Singleton<GameCameraMgr>.Instance.OnClickEvent -= OnSceneClickEvent;
        }

        public override IList<string> ListNotificationInterests()
        {
            var s = new List<string>();
            s.Add(PVEStageNotifyPublic.MessagePVEStageAttack);
            s.Add(PVEStageNotifyPublic.UpdatePVEMarchRoot);
            return s;
        }

        public override void HandleNotification(INotification Notification)
        {
            switch (Notification.Name)
            {
                case PVEStageNotifyPublic.MessagePVEStageAttack:
                    Notification.Receive(HandlePVEStageAttack);
                    break;
                case PVEStageNotifyPublic.UpdatePVEMarchRoot:
                    Notification.Receive(HandleUpdatePVEMarchRoot);
                    break;
                default:
                    break;
            }
        }

        private void OnSceneClickEvent(Vector2 position, Transform tf)
        {
            // Clicks that hit UI or arrive while the result flag is set are ignored.
            if (UICamera.Raycast(position) || SingletonMB<PVEStageDataMgr>.Instance.isShowPVEResultWindow)
            {
                return;
            }
            if(tf == null)
            {
                return;
            }
            // Matches any tag that contains this text, not only an exact match.
            if (tf.tag.Contains("PVEMissionTag"))
            {
                Debuger.Log("点击关卡" + tf.name);
                SingletonMB<PVEStageDataMgr>.Instance.CurrentClickStage = tf;
                int missionID = tf.GetComponent<PVEMissionItem>().ID;
                // Stage 1 always opens. Any later ID needs stars on ID - 1, e.g. stage 6 needs
                // stage 5 starred; unknown IDs count as 0.
                if(missionID > 1)
                {
                    int starNum = SingletonMB<PVEStageDataMgr>.Instance.GetMissionStarData(missionID - 1);
                    if(starNum == 0)
                    {
                        string content = UIUtil.XLAT("PVE_Txt01");
                        // Shows the PVE_Txt01 text with a confirm callback that does nothing.
                        Singleton<UIMgr>.Instance.MsgBox(content).OnConfirm(delegate() { });
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification(PVEStageNotifyPublic.ShowPVEStageDetailWindow, missionID);
                    }
                }
                else
                {
                    AppFacade.Instance.SendNotification(PVEStageNotifyPublic.ShowPVEStageDetailWindow, missionID);
                }
            }
        }

        private void HandlePVEStageAttack()
        {
            Debuger.Log("关卡里面的行军");
            // Fixed world point passed to CreatePVEMarch together with the stage's position.
            Vector3 centerPos = new Vector3(-0.45f, -3.6f, 0);
            PveStagePB data = TableDataMgr.GetTable<PveStageTable>().GetData(SingletonMB<PVEStageDataMgr>.Instance.fightStageID);
            if (data == null)
            {
                return;
            }
            string[] postionStr = data.Postion.Split(',');
            if (postionStr.Length < 2)
            {
                return;
            }
            Vector3 start = new Vector3(float.Parse(postionStr[0]), float.Parse(postionStr[1]), 0);
            // Set before the march is created, so list replies received during the march leave the
            // star data unchanged.
            SingletonMB<PVEStageDataMgr>.Instance.isMarching = true;
            int time = Singleton<TimeDataMgr>.Instance.ServerTime;
            SingletonMB<PVEStageDataMgr>.Instance.marchStartTime = time;
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_MARCH, null);
            // Pre-increment gives each march a new ID: the first march gets 1.
            Singleton<MapMarchMgr>.Instance.CreatePVEMarch(centerPos, start, ++SingletonMB<PVEStageDataMgr>.Instance.createMarchID, time);
        }

        private void HandleUpdatePVEMarchRoot()
        {
            int time = Singleton<TimeDataMgr>.Instance.ServerTime;
            // Passes the stored marchStartTime rather than the current time.
            if (time < SingletonMB<PVEStageDataMgr>.Instance.marchEndTime)
            {
                PveStagePB data = TableDataMgr.GetTable<PveStageTable>().GetData(SingletonMB<PVEStageDataMgr>.Instance.fightStageID);
                if (data == null)
                {
                    return;
                }
                string[] postionStr = data.Postion.Split(',');
                if (postionStr.Length < 2)
                {
                    return;
                }
                Vector3 start = new Vector3(float.Parse(postionStr[0]), float.Parse(postionStr[1]), 0);
                Vector3 centerPos = new Vector3(-0.45f, -3.6f, 0);
                SingletonMB<PVEStageDataMgr>.Instance.isMarching = true;
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_MARCH, null);
                Singleton<MapMarchMgr>.Instance.CreatePVEMarch(centerPos, start, ++SingletonMB<PVEStageDataMgr>.Instance.createMarchID, SingletonMB<PVEStageDataMgr>.Instance.marchStartTime);
            }
        }
    }
}
