/*
 * One row of the watchtower warning list, showing who is marching, to or from where, what kind of
 * action, and how long until arrival. RefreshView fills the row from a WarnPlayer and looks up the
 * warning table entry for the recon level, which decides whether the player level and the
 * countdown appear. While the row is enabled it is subscribed to the shared timer, and each tick
 * updates the remaining time and the bar from timeInfo. Clicking the coordinate label hands
 * posData to the map mark manager. Clicking the see button posts the current data for the mediator
 * to route.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class TowerSpyItem : FindNoder
{
    public const string icon = "icon";
    public const string progress = "progress";
    public const string progressTime = "progress/timeLabel";
    public const string progressFg = "progress/foreground";
    public const string nameLabel = "nameLabel";
    public const string posLabel = "posLabel";
    public const string actionTypeLabel = "actionTypeLabel";
    public const string seeBtn = "seeBtn";

    private UIDragScrollView dsc;

    public int progressId;
    private WarnPlayer curData = null;
    Position posData = null;
    private BoxCollider posBox;

    private int action;
    /// <summary>
    /// Countdown state. RefreshView seeds it from the warning's progress, and the timer callback
    /// updates it in place by ref.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();
    /// <summary>
    /// False when the row has no countdown; the timer callback then leaves the label and the bar
    /// alone.
    /// </summary>
    private bool canShowTime = true;

    protected override void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a hidden row gets no ticks, and
        // enabling it again never adds a second handler.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }

    protected override void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (!canShowTime)
        {
            return;
        }
        // The timer passes a function that updates timeInfo in place. It must run before
        // RemainTime and TimeProgress are read.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[progressTime].label.text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            Trans[progress].slider.value = timeInfo.TimeProgress;
        }
        else
        {
            // Once the time has run out, the bar is shown full and the time label keeps its last
            // text.
            Trans[progress].slider.value = 1;
        }
    }

    protected override void OnInit()
    {
        Trans.Init(icon, progress, progressTime, progressFg, nameLabel, posLabel, actionTypeLabel, seeBtn);
        dsc = GetComponent<UIDragScrollView>();
        GameObject o = Trans[posLabel].gameObject;
        posBox = ComUtil.GetSafeComponent<BoxCollider>(o);
        InitEvent();
    }

    void OnPosLabelClick()
    {
        Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
    }

    public void RefreshView(WarnPlayer data, bool showBtn = true)
    {
        if (data == null)
        {
            return;
        }

        // A row whose recon level has no warning table entry is left unchanged, including its
        // earlier data and countdown state.
        SoltaTo.PB.Table.WarningItemPB ip = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.WarningItemTable>().GetData(data.recon_lv);
        if (ip == null)
        {
            return;
        }

        action = data.purpose;
        if (dsc)
        {
            dsc.ReFind();
        }

        if (!showBtn)
        {
            // This method only ever turns the see button off and never back on.
            Trans[seeBtn].activeSelf = false;
        }

        curData = data;
        progressId = data.id;
        UITransContainer trans = Trans;

        // List rows show the destination. The header form (showBtn false) shows the starting
        // position. posData follows whichever is shown, so a label click passes that same position
        // on.
        if (showBtn)
        {
            posData = data.dest_pos;
            trans[posLabel].text = string.Format("{0}: [30d78b]X:{1} Y:{2}[-]", UIUtil.XLAT("Destination coordinate"),
            posData.x, posData.y);
        }
        else
        {
            posData = data.pos;
            trans[posLabel].text = string.Format("{0}: [30d78b]X:{1} Y:{2}[-]", UIUtil.XLAT("Starting coordinate"),
            posData.x, posData.y);
        }

        string gname = data.gname;
        string name = data.name;
        // With an alliance name the label reads as the name prefixed by the bracketed alliance
        // name, e.g. [G]P; without one, it is just the name.
        if (string.IsNullOrEmpty(gname))
        {
            trans[nameLabel].text = name;
        }
        else
        {
            trans[nameLabel].text = string.Format("[{0}]{1}", gname, name);
        }
        // The player level is appended only when the table entry for this recon level enables it.
        if (ip.PlayerLv > 0)
        {
            trans[nameLabel].text += "  Lv:" + data.lv;
        }

        SetActionTypeLabel(action);
        SetProgressColor(action);
        SetSeeBtn(action);

        // There is no countdown when the warning has id 0, has no progress data, or its table
        // entry disables the countdown. The row then shows the arrival text with an empty bar.
        canShowTime = !(data.id == 0 || data.progress == null || ip.Countdown <= 0);
        if (canShowTime)
        {
            timeInfo.SetTime(data.progress);
            // Reads the current progress immediately, so the row is correct before the first timer
            // tick arrives.
            Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
            trans[progressTime].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            Trans[progress].slider.value = timeInfo.TimeProgress;
        }
        else
        {
            Trans[progressTime].text = UIUtil.XLAT("Troops_Arrive");
            Trans[progress].slider.value = 0;
        }
    }

    void SetActionTypeLabel(int type)
    {
        UITransContainer trans = Trans;
        // A purpose not listed here leaves the label with its previous text.
        switch (type)
        {
            case (int)TroopModeType.TROOP_MODE_ATTACK_RES:
                trans[actionTypeLabel].text = UIUtil.XLAT("Button5");
                break;
            case (int)TroopModeType.TROOP_MODE_RALLY:
                trans[actionTypeLabel].text = UIUtil.XLAT("Button4");
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_UNION:
                trans[actionTypeLabel].text = UIUtil.XLAT("Button6");
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_HEADQUARTER:
                trans[actionTypeLabel].text = UIUtil.XLAT("Button21");
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_CITY:
                trans[actionTypeLabel].text = UIUtil.XLAT("Button7");
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_MONSTER:
                trans[actionTypeLabel].text = UIUtil.XLAT("Jijiezhong");
                break;
        }
    }

    void SetSeeBtn(int type)
    {
        bool can = true;
        // Rally and monster attacks grey out the button. Any other purpose, including one not
        // listed, leaves it active. This matches the purposes the mediator ignores on click.
        switch (type)
        {
            case (int)TroopModeType.TROOP_MODE_ATTACK_RES:
            case (int)TroopModeType.TROOP_MODE_ATTACK_HEADQUARTER:
            case (int)TroopModeType.TROOP_MODE_ATTACK_UNION:
            case (int)TroopModeType.TROOP_MODE_ATTACK_CITY:
                break;
            case (int)TroopModeType.TROOP_MODE_RALLY:
            case (int)TroopModeType.TROOP_MODE_ATTACK_MONSTER:
                can = false;
                break;
        }
        UIUtil.SetBtnGray(Trans[seeBtn], !can);
    }

    void SetProgressColor(int type)
    {
        // Red unless the march is a headquarters attack (blue) or a city attack (green).
        string spr = "TY_Redjindutiao01";
        switch (type)
        {
            case (int)TroopModeType.TROOP_MODE_ATTACK_RES:
                break;
            case (int)TroopModeType.TROOP_MODE_RALLY:
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_UNION:
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_HEADQUARTER:
                spr = "TY_Bluejindutiao02";
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_CITY:
                spr = "TY_Greenjindutiao01";
                break;
            case (int)TroopModeType.TROOP_MODE_ATTACK_MONSTER:
                break;
        }
        Trans[progressFg].spriteName = spr;
    }

    void Start()
    {
        Trans[seeBtn].text = UIUtil.XLAT("Check");
    }

    void InitEvent()
    {
        Trans[posLabel].onClick = OnPosLabelClick;
        Trans[seeBtn].onClick = delegate()
        {
            // Sends whatever curData was last set. Before any successful refresh it is null, which
            // the mediator logs and ignores.
            AppFacade.Instance.SendNotification("tower_spy_item_click", curData);
        };
    }
}
