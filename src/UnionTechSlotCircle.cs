/*
 * Draws one node of the alliance technology tree: icon, name, level text, a recommend marker, an
 * upgrade marker and a countdown bar for an upgrade in progress. The tree window positions and
 * fills the node through InitByTech, which stores the UnionTech for the click handler and the
 * per-second timer. While enabled, the node subscribes OnSecond to TimeDataMgr's second event.
 * OnSecond counts remainTime down and keeps the bar and effect visible only during an upgrade with
 * time left. Clicks route by tech state to a locked toast, the donate popup, an upgrade request,
 * an in-progress toast or the full-level popup.
 */
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Table;

/// <summary>
/// 联盟科技树槽元素
/// </summary>
public class UnionTechSlotCircle : SlotElement
{
    #region 常量

    public const string PrefabPath = "Prefabs/UI/Panel/Union/UnionTechSlotCircle";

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
    private const string upgradeIcon = "upgradeIcon";
    private const string recommendSpr = "recommendSpr";
    #endregion

    #region 成员

    /// <summary>
    /// 剩余冷却时间
    /// </summary>
    int remainTime;
    /// <summary>
    /// 总冷却时间
    /// </summary>
    int totalTime;

    /// <summary>
    /// Drag forwarder on this node; InitByTech calls ReFind on it before anything else.
    /// </summary>
    UIDragScrollView dsc;

    public UnionTech tech;//科技数据

    //金
    UnityEngine.Color clrGold;
    // 绿
    UnityEngine.Color clrGreen;

    #endregion

    #region mono

    protected override void OnInit()
    {
        Trans.Init(new string[] {
            bgCircle,effectBind, techIcon, nameBg, nameLabel,
            progressTime,progressFg,progress,
            lvCircle, lvLabel, upgradeIcon,recommendSpr
        });

        dsc = (transform).GetComponent<UIDragScrollView>();

        InitEvent();
        InitGrayObj();

        // The bar starts hidden; OnSecond turns it on only when an upgrade has time left.
        Trans[progress].activeSelf = false;

        // Both colours are parsed from six-digit hex RGB strings. ShowCurLevel uses green below
        // max level and gold at max.
        clrGold = NGUIText.ParseColor24("f5f0b7", 0);
        clrGreen = NGUIText.ParseColor24("30D78B", 0);
    }

    protected override void InitGrayObj()
    {
        // These sprites are handed to the base class for grey display; the name label and progress
        // bar are not among them.
        graySprites = new UISprite[]
        {
            Trans[techIcon].sprite, Trans[bgCircle].sprite, Trans[lvCircle].sprite
        };
    }

    // Use this for initialization
    void Start()
    {

    }

    void InitEvent()
    {
        Trans.Root.onClick = OnBtnClick;
    }

    void OnBtnClick()
    {
        // Clicks do nothing before InitByTech has assigned a tech, and states other than the five
        // below are ignored.
        if (tech != null)
        {
            if (tech.state == UnionTechState.NotOpen)
            {
                // A space is put before the dependency name inserted into the localised format.
                string dependencyName = " " + Singleton<UnionDataMgr>.Instance.TechDataMgr.GetLockedDependency(tech.TechID);
                Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("UnionTechUnlock"), dependencyName));
            }
            else if (tech.state == UnionTechState.Normal)
            {
                AppFacade.Instance.SendNotification<int>(UIStringDefine.show_union_donate_op_popup, tech.TechID);
            }
            else if (tech.state == UnionTechState.ToUpgrade)
            {
                // ToUpgrade sends the upgrade request directly, with no popup in between.
                Singleton<UnionDataMgr>.Instance.TechDataMgr.SendUpgrade(tech.TechID);
            }
            else if (tech.state == UnionTechState.InUpgrade)
            {
                Singleton<UIMgr>.Instance.Toast( UIUtil.XLAT("InUpgrade"));
            }
            else if (tech.state == UnionTechState.FullLevel)
            {
				AppFacade.Instance.SendNotification<int>(UIStringDefine.show_union_donate_display_popup, tech.TechID);
            }
        }
    }

    public override void OnPreClose()
    {
        Broadcast(UIStringDefine.PreClose);
    }

    #endregion

    public void InitByTech(UnionTech tech)
    {
        dsc.ReFind();

        this.tech = tech;
        // Tree coordinates come from the tech data, and z is kept at 0 under the slot parent.
        transform.localPosition = new Vector3(tech.Pos.x, tech.Pos.y, 0);

        Trans[techIcon].spriteName = tech.Icon;
        Trans[nameLabel].text= tech.Name;

        if (tech.state == UnionTechState.NotOpen)
        {
            //灰色显示
            SetElementGray(true);
        }
        else
        {
            SetElementGray(false);
        }

        //显示等级
        ShowCurLevel(tech.CurLevel,tech.MaxLv);
        //显示推荐标签
        Trans[recommendSpr].activeSelf = tech.TechID == Singleton<UnionDataMgr>.Instance.TechDataMgr.RecommendTechId;
        //显示进度条
        int serverTime = Singleton<TimeDataMgr>.Instance.ServerTime;
        if (tech.progress != null)
        {
            totalTime = tech.progress.total_time;
            // Remaining seconds are measured against the server clock: begin 1000, total 600 and
            // server time 1300 give 300.
            remainTime = tech.progress.begin_time + tech.progress.total_time - serverTime;

            // Called once right away so the bar is correct before the next tick; this also uses up
            // one second of remainTime.
            OnSecond(serverTime);
        }
        //右上显示按钮
        ShowUpgradeIcon(tech.state == UnionTechState.ToUpgrade);
    }

    /// <summary>
    /// 显示当前等级
    /// </summary>
    /// <param name="curLevel"></param>
    private void ShowCurLevel(int curLevel,int maxLv)
    {
        Trans[lvLabel].text = curLevel + "/" + maxLv;
        if (curLevel < maxLv)
        {
            Trans[lvLabel].color = clrGreen;
        }
        else
        {
            Trans[lvLabel].color = clrGold;
        }
    }

    /// <summary>
    /// 显示升级按钮
    /// </summary>
    private void ShowUpgradeIcon(bool v)
    {
        Trans[upgradeIcon].activeSelf = v;
    }

    /// <summary>
    /// 每秒刷新相关显示
    /// </summary>
    void OnSecond(int serverTime)
    {
        //更新进度条显示
        if (tech.state != UnionTechState.InUpgrade)
        {
            // The bar and effect are hidden only if currently visible, so repeated ticks leave
            // them as they are.
            if (Trans[progress].activeSelf)
            {
                Trans[progress].activeSelf = false;
                Trans[effectBind].activeSelf = false;
            }
            return;
        }

        // An expired countdown hides the bar even while the state still reads InUpgrade.
        if (remainTime <= 0)
        {
            if (Trans[progress].activeSelf)
            {
                Trans[progress].activeSelf = false;
                Trans[effectBind].activeSelf  = false;
            }
            return;
        }

        if (!Trans[progress].activeSelf)
        {
            Trans[progress].activeSelf = true;
            Trans[effectBind].activeSelf  = true;
        }

        //显示升级倒计时
        Trans[progressTime].text = DataUtil.SecondsFormat(remainTime);
        //进度条
        Trans[progress].slider.value = (totalTime - remainTime) * 1.0f / totalTime;
        // Counted down locally on each tick instead of being recomputed from server time.
        remainTime--;
    }

    protected override void OnEnable()
    {
        // Paired with the removal in OnDisable, so disabled nodes stop receiving ticks.
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnSecond;
    }
    protected override void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnSecond;
    }
}
