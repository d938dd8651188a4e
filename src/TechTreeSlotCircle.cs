/*
 * Draws one node of a tech tree and opens the matching popup when it is tapped. InitByTech places
 * the node at the tech's Pos, fills in its icon, name and level, greys it for the Unlock state and
 * seeds a countdown from the tech's progress. While enabled, the node is subscribed to the
 * per-second event of TimeDataMgr. On each tick OnSecond advances the countdown and progress bar,
 * and hides both once the tech leaves Researching or the time runs out.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class TechTreeSlotCircle : SlotElement
{
    public const string PrefabPath = "Prefabs/UI/Panel/Tech/TechTreeSlotCircle";

    private const string bgCircle = "bgCircle";

    private const string effectBind = "effectBind";

    private const string techIcon = "techIcon";

    private const string nameBg = "nameBg";

    private const string nameLabel = "nameBg/nameLabel";

    private const string progressTime = "progress/timeLabel";

    private const string progressFg = "progress/foreground";

    private const string progress = "progress";

    private const string lvCircle = "lvCircle";

    private const string lvLabel = "lvCircle/lvLabel";

    /// <summary>
    /// Seconds left on the research. InitByTech sets it from the progress start and length, and
    /// each OnSecond call while researching reduces it by one.
    /// </summary>
    private int remainTime;

    private int totalTime;

    private UIDragScrollView dsc;

    public Tech tech;

    protected override void OnInit()
    {
        Trans.Init(new string[] {
            bgCircle,
            effectBind,
            techIcon,
            nameBg,
            nameLabel,
            progressTime,
            progressFg,
            progress,
            lvCircle,
            lvLabel
        });

        this.dsc = this.transform.GetComponent<UIDragScrollView>();

        this.InitEvent();
        this.InitGrayObj();

        Trans[TechTreeSlotCircle.progress].activeSelf = false;
        Trans[TechTreeSlotCircle.effectBind].activeSelf = false;
    }

    protected override void InitGrayObj()
    {
        this.graySprites = new UISprite[] {
            Trans[TechTreeSlotCircle.techIcon].sprite,
            Trans[TechTreeSlotCircle.bgCircle].sprite,
            Trans[TechTreeSlotCircle.lvCircle].sprite
        };
    }

    private void InitEvent()
    {
        Trans.Root.onClick = this.OnBtnClick;
    }

    /// <summary>
    /// The Unlock and Normal states ask to show the research popup, while Researching and Full ask
    /// for the detail popup along with the progress record. Any other state, or a null tech, does
    /// nothing.
    /// </summary>
    private void OnBtnClick()
    {
        if (tech != null)
        {
            if (tech.state == TechState.Unlock)
            {
                AppFacade.Instance.SendNotification("ShowToResearchPopup", tech.TechID);
            }
            else if (tech.state == TechState.Normal)
            {
                AppFacade.Instance.SendNotification("ShowToResearchPopup", tech.TechID);
            }
            else if (tech.state == TechState.Researching)
            {
                AppFacade.Instance.SendNotification("ShowResearchDetailPopup", tech.TechID, tech.progress);
            }
            else if (tech.state == TechState.Full)
            {
                AppFacade.Instance.SendNotification("ShowResearchDetailPopup", tech.TechID, tech.progress);
            }
        }
    }

    public void InitByTech(Tech tech)
    {
        this.dsc.ReFind();
        this.tech = tech;

        this.transform.localPosition = new Vector3(tech.Pos.x, tech.Pos.y, 0);

        Trans[TechTreeSlotCircle.techIcon].spriteName = tech.Icon;
        Trans[TechTreeSlotCircle.nameLabel].text = tech.Name;

        // The node is greyed only in the Unlock state; every other state shows it in colour.
        this.SetElementGray(tech.state == TechState.Unlock);

        this.ShowCurLevel(tech.CurLevel, tech.MaxLv);

        int curTime = Singleton<TimeDataMgr>.Instance.ServerTime;
        if (tech.progress != null)
        {
            this.totalTime = tech.progress.total_time;
            // Computes end time minus now: begin 1000, total 600 and server time 1300 give 300
            // seconds left. Without a progress record, both timers keep their earlier values.
            this.remainTime = tech.progress.begin_time + tech.progress.total_time - curTime;
            this.OnSecond(curTime);
        }
    }

    private void ShowCurLevel(int curLevel, int maxLv)
    {
        if (curLevel < maxLv)
        {
            Trans[TechTreeSlotCircle.lvLabel].text = string.Format("{0}/{1}", curLevel, maxLv);
        }
        else
        {
            Trans[TechTreeSlotCircle.lvLabel].text = "Max";
        }
    }

    private void OnSecond(int serverTime)
    {
        if (tech.state != TechState.Researching)
        {
            if (Trans[TechTreeSlotCircle.progress].activeSelf)
            {
                Trans[TechTreeSlotCircle.progress].activeSelf = false;
                Trans[TechTreeSlotCircle.effectBind].activeSelf = false;
            }
            return;
        }
        if (this.remainTime <= 0)
        {
            if (Trans[TechTreeSlotCircle.progress].activeSelf)
            {
                Trans[TechTreeSlotCircle.progress].activeSelf = false;
                Trans[TechTreeSlotCircle.effectBind].activeSelf = false;
            }
            return;
        }
        if (!Trans[TechTreeSlotCircle.progress].activeSelf)
        {
            Trans[TechTreeSlotCircle.progress].activeSelf = true;
            Trans[TechTreeSlotCircle.effectBind].activeSelf = true;
        }
        Trans[TechTreeSlotCircle.progressTime].text = DataUtil.SecondsFormat(this.remainTime);
        // Sets the completed fraction, so total 600 with 300 left gives 0.5. Drawing happens
        // before the decrement, so the first call shows the value computed in InitByTech.
        Trans[TechTreeSlotCircle.progress].slider.value = (this.totalTime - this.remainTime) * 1.0f / this.totalTime;
        this.remainTime--;
    }

    /// <summary>
    /// Ticks arrive only while the node is enabled. OnDisable removes the same handler, so
    /// subscriptions do not pile up across enable cycles.
    /// </summary>
    protected override void OnEnable()
    {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += this.OnSecond;
    }

    protected override void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent -= this.OnSecond;
    }
}
