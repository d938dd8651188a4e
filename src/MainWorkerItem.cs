/*
 * Drives one row of the worker panel from a WorkerMainVO. Init hides the row for a null VO.
 * Otherwise it shows either the worker icon with a coloured idle or busy label, or the build icon
 * with a countdown. For build rows it keeps the VO's TimeInfo and subscribes OnTimer to the
 * TimeDataMgr timer event. Each tick rewrites the remaining time until the time ends, then
 * unsubscribes. Disable and destroy also unsubscribe. A click on a build row moves the camera to
 * the building; any other row sends SHOW_WORKER.
 */
using System;
using UnityEngine;

public class MainWorkerItem : UIBase
{
    /// <summary>
    /// 头像
    /// </summary>
    private const string WorkerIcon = "WorkerIcon";

    /// <summary>
    /// 建筑icon
    /// </summary>
    private const string BuildIcon = "BuildIcon";

    /// <summary>
    /// 时间
    /// </summary>
    private const string TimeLabel = "Time/Label";

    /// <summary>
    /// 信息
    /// </summary>
    private const string InfoLabel = "Info";

    /// <summary>
    /// 显示信息vo
    /// </summary>
    private WorkerMainVO _vo;

    /// <summary>
    /// 计时
    /// </summary>
    private TimeInfo _timeInfo;

    protected override void OnInit()
    {
        // The same constants are used as keys into Trans throughout this class, so a path changed
        // here must match the child object it names.
        Trans.Init(WorkerIcon, BuildIcon, TimeLabel, InfoLabel);
        Trans.Root.onClick = OnClick;
    }

    private void OnClick()
    {
        // Clicks that arrive before Init has stored a non-null VO do nothing.
        if (_vo == null)
        {
            return;
        }

        if (_vo.Type == WorkerMainType.Build)
        {
            //飞入
            Singleton<GameCameraMgr>.Instance.MoveToBuilding(_vo.Position);
        }
        else
        {
            //打开工作队详情
            AppFacade.Instance.SendNotification("SHOW_WORKER");
        }
    }

    public void Init(WorkerMainVO vo)
    {
        if (vo == null)
        {
            Trans.Root.activeSelf = false;
            return;
        }

        _vo = vo;
        Trans.Root.activeSelf = true;
        if (vo.Type == WorkerMainType.Build)
        {
            // 建造中
            Trans[WorkerIcon].activeSelf = false;
            Trans[BuildIcon].activeSelf = true;
            Trans[BuildIcon].spriteName = vo.Icon;

            //加入计时器
            _timeInfo = vo.WorkProgress;
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else if (vo.Type == WorkerMainType.Idel)
        {
            //空闲
            Trans[WorkerIcon].activeSelf = true;
            Trans[BuildIcon].activeSelf = false;
            Trans[TimeLabel].text = string.Format("[30D78B]{0}[-]",UIUtil.XLAT("Idle"));
        }
        else if (vo.Type == WorkerMainType.Busy)
        {
            //忙碌
            Trans[WorkerIcon].activeSelf = true;
            Trans[BuildIcon].activeSelf = false;
            Trans[TimeLabel].text = string.Format("[D25555]{0}[-]", UIUtil.XLAT("Busy"));
        }

        // 信息
        Trans[InfoLabel].text = UIUtil.XLAT(vo.Name);
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <param name="func"></param>
    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (_timeInfo == null)
        {
            return;
        }

        // The delegate receives the field by reference, so it can update or replace the stored
        // TimeInfo before IsTimeEnd and RemainTime are read below.
        func(ref _timeInfo);

        if (!_timeInfo.IsTimeEnd)
        {
            //刷新剩余时间
            Trans[TimeLabel].text = string.Format("[F5F0B7]{0}[-]",DataUtil.SecondsFormat(_timeInfo.RemainTime));
        }
        else
        {
            //关闭计时器
            CloseTimer();
        }
    }

    /// <summary>
    /// 关闭计时
    /// </summary>
    private void CloseTimer()
    {
        // Only build rows set _timeInfo, so idle and busy rows, which never subscribed, skip the
        // unsubscribe.
        if (_timeInfo != null)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        }
    }

    protected override void OnDisable()
    {
        CloseTimer();
    }

    protected override void OnDestroy()
    {
        CloseTimer();
    }
}
