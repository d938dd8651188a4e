/*
 * A list row for one city buff. InitView takes a CityGainVO by index from
 * CityGainMainWindow.dataHolder and fills the icon and texts from its config. When a buff is
 * active, it seeds timeInfo from that global buff's progress and shows the bar. While the row is
 * enabled it listens to TimeDataMgr's timer event. Each tick advances timeInfo through the
 * supplied delegate and refreshes the time label and slider; once time ends, it hides the bar and
 * stops updating. Clicking the row or its button posts "showCityGainSubWin" with the row's buff
 * type.
 */
using UnityEngine;

public class CityGainLoopItem : LoopItem {
    #region cfg
    /// <summary>
    /// Child paths under the row root. OnInit registers them, and they are then used as keys into
    /// Trans.
    /// </summary>
    public const string icon = "icon";
    public const string mainText = "mainText";
    public const string subText = "subText";
    public const string progress = "progress";
    public const string progressFg = "progress/foreground";
    public const string progressTime = "progress/timeLabel";
    public const string seeBtn = "seeBtn";

    #endregion cfg
    /// <summary>
    /// True only while the shown buff has a running timer. InitView sets it and OnTimer clears it
    /// at time end, so ticks are ignored for rows without an active buff.
    /// </summary>
    private bool needTimer;

    public BuffType buffType = BuffType.None;
    
    /// <summary>
    /// Reused in place: InitView reseeds it with SetTime, and the timer delegate updates it through
    /// ref.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();

    protected override void OnInit() {
        Trans.Init(
            icon,
            mainText,
            subText,
            progress,
            progressFg,
            progressTime,
            seeBtn
            );
        InitEvent();
    }

    protected override void OnEnable() {
        // Subscribes on enable and unsubscribes on disable, so a hidden row receives no ticks and
        // re-enabling does not add a second handler.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }

    protected override void OnDisable() {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
    
    private void OnTimer(TimeDataMgr.TimerProgress func) {
        if (!needTimer) {
            return;
        }
        func.Invoke(ref timeInfo);
        if (!timeInfo.IsTimeEnd) {
            Trans[progressTime].label.text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            Trans[progress].slider.value = timeInfo.TimeProgress;
        }
        else {
            Trans[progress].activeSelf = false;
            needTimer = false;
        }
    }


    protected override void InitView(int index) {
        CityGainVO vo = CityGainMainWindow.dataHolder.GetDataByIndex(index);
        if (vo == null || vo.cfgTable == null) {
            Debuger.LogError("null???");
            return;
        }
        // The config ID is cast straight to BuffType, so table IDs must equal the enum values.
        buffType = (BuffType)vo.cfgTable.ID;
        Trans[icon].spriteName = vo.cfgTable.Icon;
        Trans[mainText].text = UIUtil.XLAT(vo.cfgTable.Name);
        Trans[subText].text = UIUtil.XLAT(vo.cfgTable.Desc);
        
        // curBuffId 0 means no active buff: the bar is hidden and timer ticks are ignored.
        needTimer = vo.curBuffId != 0;
        Trans[progress].activeSelf = needTimer;
        if (vo.curBuffId != 0) {
            var gb = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuff(vo.curBuffId);
            if (gb != null) {
                timeInfo.SetTime(gb.mProgress);
                // Fills the remaining time and progress now, so the bar shows correct values
                // before the first timer tick.
                Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
                Trans[progressTime].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
                Trans[progress].slider.value = timeInfo.TimeProgress;
            }
        }
    }

    private void Start() {
        Trans[seeBtn].label.text = UIUtil.XLAT("Check");
    }

    private void InitEvent() {
        Trans.Root.onClick = OnItemClick;
        // The button's click arguments are discarded and it runs the same handler as the row.
        Trans[seeBtn].onClick = delegate { OnItemClick(); };
    }

    private void OnItemClick() {
        AppFacade.Instance.SendNotification<BuffType>("showCityGainSubWin", buffType);
    }
}
