/*
 * Shows a floating countdown bar for one building, kept just below the building's position on
 * screen every frame. InitView picks the time info and icon from the building state, then reads
 * the current progress to fill the label and the bar. OnTimer is hooked from OnInit until
 * OnDestroy and advances that time info on each tick. When a dismantle countdown has ended, it
 * sends "DISMANTLE_BUILD" with the building's position ID.
 */
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 进度条项目
/// </summary>
public class ProgressItem : UIBase
{
    private const string TimeLabel = "ProgressLv/TimeLabel";
    private const string ProgressLv = "ProgressLv";
    private const string IconSprite = "IconSprite";

    private CityEntityVO entityVO;
    private Vector3 entityViewPosition;

    /// <summary>
    /// 时间信息
    /// </summary>
    private TimeInfo timeInfo;

    protected override void OnInit()
    {
        Trans.Init(TimeLabel, ProgressLv, IconSprite);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }


    protected override void OnDestroy()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }

    /// <summary>
    /// 更新位置
    /// </summary>
    private void LateUpdate()
    {
        transform.position = Singleton<GameCameraMgr>.Instance.WorldPosToUIPos(entityViewPosition);
        transform.localScale = Singleton<GameCameraMgr>.Instance.SizeToUIScale();
    }


    public void InitView(CityEntityVO vo)
    {
        entityVO = vo;
        // The anchor sits 0.6 units below the building in y.
        entityViewPosition = new Vector3(vo.Position.x, vo.Position.y - 0.6f, vo.Position.z);
        // Production uses the work timer. Construction, dismantling and upgrading use the build
        // timer with their own icons. Any other state leaves timeInfo and the icon as they were.
        switch (vo.State)
        {
            case CityState.Product:
                timeInfo = vo.WorkTimeInfo;
                // A production building that is not a barrack, hospital or university keeps its
                // previous icon.
                if (CityMgr.IsBarrack(vo.Type))
                {
                    Trans[IconSprite].spriteName = "JZ_Xunlian";
                }
                else if (vo.Type == BuildType.Hospital)
                {
                    Trans[IconSprite].spriteName = "JZ_Yiliao";
                }
                else if (vo.Type == BuildType.University)
                {
                    Trans[IconSprite].spriteName = "JZ_YanJiu";
                }
                break;
            case CityState.Construct:
            case CityState.Dismantle:
                timeInfo = vo.BuildTimeInfo;
                Trans[IconSprite].spriteName = "JZ_ChuiZi";
                break;
            case CityState.Upgrade:
                timeInfo = vo.BuildTimeInfo;
                Trans[IconSprite].spriteName = "JZ_ShengJi";
                break;
            default:
                break;
        }
        // Fills timeInfo with current progress right away, so the bar is correct before the first
        // tick.
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
        Trans[TimeLabel].text =  DataUtil.SecondsFormat(timeInfo.RemainTime);
        Trans[ProgressLv].sprite.fillAmount = timeInfo.TimeProgress;
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // The callback updates timeInfo in place through the ref parameter.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[TimeLabel].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            Trans[ProgressLv].sprite.fillAmount = timeInfo.TimeProgress;
        }
        else
        {
            // After the end, the label and bar keep their last values; only a dismantle reacts.
            if (entityVO.State == CityState.Dismantle)
            {
                AppFacade.Instance.SendNotification<int>("DISMANTLE_BUILD", entityVO.PositionID);
            }
        }
    }
}
