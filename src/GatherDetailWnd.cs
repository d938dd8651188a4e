/*
 * Full-screen panel for one resource field being gathered: its name, level and tile, the total
 * left, the amount gathered, base and bonus speed, time left and the troops stationed there. A
 * mediator fills it by calling UpdateResFieldGatherInfo and then InitTroopInfo. The first call
 * stores the gather info and the speed that the timer callback reuses afterwards. While the panel
 * is enabled, OnResInfoChangedTimer runs on each TimeDataMgr timer event; it advances the shared
 * TimeInfo and recomputes gathered and remaining amounts from server time. The bonus button and
 * closing only broadcast messages, which the mediator turns into actions.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

/// <summary>
/// Gather详情窗口
/// </summary>
public class GatherDetailWnd : UIFullScreen
{

    #region Message
    /// <summary>
    /// 打开领取奖励窗口
    /// </summary>
    public const string MessageCollectBouns = "MessageCollectBouns";
    #endregion

    #region UI Trans

    //头部信息控件路径 资源名称 资源等级 资源位置
    private const string resBar = "resBar";

    //公共信息控件路径
    private const string totalRes = "basicInfo/totalRes";
    private const string totalResNum = "basicInfo/totalRes/totalResNum";
    private const string resIcon = "basicInfo/totalRes/totalResNum/resIcon";

    //采集详细信息控件路径
    private const string BonusBtn = "basicInfo/BonusBtn";
    private const string EdRes = "basicInfo/EdRes";
    private const string EdResNum = "basicInfo/EdRes/EdResNum";
    private const string remainTimeT = "basicInfo/remainTimeT";
    private const string remainTimeV = "basicInfo/remainTimeT/remainTimeV";
    private const string speed = "basicInfo/speed";
    private const string speedOri = "basicInfo/speed/speedOri";
    private const string speedAdd = "basicInfo/speed/speedAdd";

    private const string tips = "basicInfo/tips";

    //部队详细信息控件路径
    private const string troopBar = "troopBar";
    private const string soldierDetail = "scrollViewBg/scrollView/soldierDetail";

    //顶部控件路径
    private const string closeBtn = "Top/CloseButton";
    private const string backBtn = "Top/BackButton";
    private const string titleLabel = "Top/NameLabel";
    #endregion

    #region UI Variables

    /// <summary>
    /// Troop list component found on the soldierDetail node in OnInit; InitTroopInfo draws the
    /// stationed troops into it.
    /// </summary>
    private TowerDisplaySoldier cmpSoldier;
    #endregion
    /// <summary>
    /// 当前采集数量
    /// </summary>
    private float currentProduceValue;
    /// <summary>
    /// 当前采集速度
    /// </summary>
    private float currentProduceSpeed;
    /// <summary>
    /// 可采集的资源总数量
    /// </summary>
    private float totalYieldAmount;

    /// <summary>
    /// Last gather info passed to UpdateResFieldGatherInfo; the timer callback updates nothing
    /// until this is set.
    /// </summary>
    private SoltaTo.Map.ResFieldGatherInfo m_gatherInfo;

    private int timeID = -1;
    /// <summary>
    /// Countdown state: UpdateResFieldGatherInfo seeds its start and total time, and each timer
    /// tick passes it by reference to the TimeDataMgr delegate, which updates the remaining time
    /// and the end flag.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();
    #region System

    protected override void OnInit()
    {
        Trans.Init(
            closeBtn,
            backBtn,
            titleLabel,
            resBar,
            totalRes,
            totalResNum,
            resIcon,
            BonusBtn,
            EdRes,
            EdResNum,
            speed,
            speedOri,
            speedAdd,
            tips,
            troopBar,
            soldierDetail
            );

        cmpSoldier = Trans[soldierDetail].GetComponent<TowerDisplaySoldier>();

        InitEvent();

        // Sets the shared attribute category to Resource whenever this panel initialises, so any
        // code reading SoldierDataMgr.CurLionAttrType afterwards sees Resource.
        SoldierDataMgr.Instance.CurLionAttrType = LionAttrType.Resource;
    }

    private void InitEvent()
    {
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BonusBtn].onClick = OnBonusBtnClick;
    }

    protected override void OnEnable()
    {
        // Subscribing here and removing in OnDisable limits the countdown to the time the panel is
        // active, so no handler stays on the manager while the panel is disabled.
        TimeDataMgr.Instance.OnTimerEvent += OnResInfoChangedTimer;
    }

    protected override void OnDisable()
    {
        TimeDataMgr.Instance.OnTimerEvent -= OnResInfoChangedTimer;
    }

    /// <summary>
    /// 定时器回调
    /// </summary>
    private void OnResInfoChangedTimer(TimeDataMgr.TimerProgress func)
    {
        // The delegate runs before any check, so the countdown advances even when no gather info
        // is stored yet.
        func(ref timeInfo);

        // Updates stop once time has ended or the remaining amount has gone negative; the
        // subscription itself stays in place.
        if(false == timeInfo.IsTimeEnd && totalYieldAmount >= 0)
        {
            if(m_gatherInfo == null)
            {
                return;
            }

            // Same formula as UpdateResFieldGatherInfo. For example, 100 s since start at 0.5 per
            // second gives floor(50) = 50 gathered, and with a production of 1000 the remaining
            // total becomes 950. A StartTime of 0 counts as not started and gives 0.
            currentProduceValue = m_gatherInfo.ProductionInfo.StartTime == 0 ? 0 : Mathf.FloorToInt((TimeDataMgr.Instance.ServerTime - m_gatherInfo.ProductionInfo.StartTime) * currentProduceSpeed);
            totalYieldAmount = m_gatherInfo.ProductionInfo.ResProduction - currentProduceValue;

            // Unlike the first fill, the timer rounds both amounts up to whole numbers before
            // display.
            Trans[totalResNum].text = string.Format("{0}", Mathf.CeilToInt(totalYieldAmount));
            Trans[EdResNum].text = string.Format("{0}", Mathf.CeilToInt(currentProduceValue));
            Trans[remainTimeV].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
        }
    }
    #endregion

    #region Main

    void Start()
    {
        UITransContainer trans = Trans;

        // Static captions are filled once here from localisation keys; the data labels are left to
        // UpdateResFieldGatherInfo and the timer.
        trans[totalRes].text = UIUtil.XLAT("total_resource");
        trans[remainTimeT].text = UIUtil.XLAT("LeftTime");
        trans[EdRes].text = UIUtil.XLAT("has_gathered");
        trans[speed].text = UIUtil.XLAT("gather_speed");
        trans[tips].text = UIUtil.XLAT("gather_tips1");

        SetTitleName(titleLabel, "gather_detail");

        trans[troopBar].GetComponent<CommonHeadBar>().Set(null, UIUtil.XLAT("TroopDetails"));
    }

    //从MarchSoldierInfoData中取部队信息
    public void InitTroopInfo(SoltaTo.Map.ResFieldProductionInfo info)
    {
        // Each troop entry becomes a SoldierInfo carrying only its config ID and total count. The
        // pet info and the current user ID go to the drawing component along with the list.
        PetInfo petInfo = info.petInfo;
        List<SoldierInfo> findTmp = new List<SoldierInfo>();
        foreach (var item in info.TroopsData.TroopDic)
        {
            SoldierInfo _tmp = new SoldierInfo();
            _tmp.cfg_id = item.Value.ConfigID;
            _tmp.num = item.Value.TotolNum;
            findTmp.Add(_tmp);
        }

        int userId = Singleton<UserDataMgr>.Instance.UserID;

        cmpSoldier.Draw(petInfo, findTmp, userId, true);
    }

    /// <summary>
    /// 打开领取奖励窗口
    /// </summary>
    private void OnBonusBtnClick()
    {
        // Only broadcasts; ResourceFieldOccupyDescriptionMediator reacts by sending the
        // notification that opens the gather bonus window.
        Broadcast(MessageCollectBouns);
    }

    /// <summary>
    /// 初始化部分数据
    /// <param name="gatherInfo">采集点数据</param>
    /// </summary>
    public void UpdateResFieldGatherInfo(SoltaTo.Map.ResFieldGatherInfo gatherInfo)
    {
        // A null input is logged and ignored, leaving the previous data and labels unchanged.
        if (gatherInfo == null)
        {
            Debuger.LogError("采集数据丢失");
            return;
        }

        m_gatherInfo = gatherInfo;
        Trans[resIcon].spriteName = gatherInfo.itemPB.Icon;
        // The new speed is assigned first, so the gathered amount below uses the current speed.
        currentProduceSpeed = gatherInfo.ProductionInfo.GatheringSpeed;
        currentProduceValue = gatherInfo.ProductionInfo.StartTime == 0 ? 0 : Mathf.FloorToInt((TimeDataMgr.Instance.ServerTime - gatherInfo.ProductionInfo.StartTime) * currentProduceSpeed);
        totalYieldAmount = gatherInfo.ProductionInfo.ResProduction - currentProduceValue;

        // Header text is the localised field name, its level and its tile coordinates, for example
        // "<name> Level3 (12,34)".
        string message = string.Format("{0} Level{1} ({2},{3})"
            , UIUtil.XLAT(gatherInfo.ResVO.WorldProp.Name)
            , gatherInfo.ResVO.WorldProp.lv
            , gatherInfo.ResVO.TilePosition.x
            , gatherInfo.ResVO.TilePosition.y);
        CommonHeadBar cmp = Trans[resBar].GetComponent<CommonHeadBar>();
        cmp.Set(null,message);

        // The first fill prints the float values as they are; the timer later replaces them with
        // rounded-up integers.
        Trans[totalResNum].text = string.Format("{0}", totalYieldAmount);
        Trans[EdResNum].text = string.Format("{0}", currentProduceValue);

        // The base speed for the field's type comes from ResFieldDataMgr and is per hour. The
        // bonus label is the actual speed converted to per hour minus that base: 0.5 per second
        // gives 1800, and with a base of 1500 the label reads +300 /h. A type not handled by
        // GetResFieldGatherSpeed yields a base of -1.
        int speed = ResFieldDataMgr.Instance.GetResFieldGatherSpeed((SoltaTo.Map.MapResFieldType)gatherInfo.ResVO.WorldProp.Child);
        Trans[speedOri].text = string.Format("{0} /h", speed);
        Trans[speedAdd].text = string.Format("+{0} /h", Mathf.FloorToInt((gatherInfo.ProductionInfo.GatheringSpeed) * 3600 - speed));

        // The countdown length is the remaining amount divided by speed, rounded up, so 950 left
        // at 0.5 per second gives 1900 s. GetProgress then fills in the remaining time that is
        // shown right away, before the first timer tick.
        timeInfo.StartTime = gatherInfo.ProductionInfo.StartTime;
        timeInfo.PassTime = 0;
        timeInfo.TotalTime = Mathf.CeilToInt(totalYieldAmount / currentProduceSpeed);
        TimeDataMgr.Instance.GetProgress(ref timeInfo);

        Trans[remainTimeV].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
    }

    public override void OnPreClose()
    {
        // Broadcasting PreClose lets the mediator detach its listeners and drop its reference to
        // this panel.
        Broadcast(PreClose);
    }

  
    #endregion
}
