/*
 * Detail popup for one tech. It shows the name, description, power, and the current and next level
 * values, plus a countdown with a coin price for speeding it up. RefreshView picks the timing from
 * the tech or from the passed Progress, and primes the display with one immediate OnSecond call.
 * After that, the per-second event decreases remainTime while the popup is enabled. The popup
 * closes itself when the time runs out or when no tech was set. The coin and item buttons only
 * broadcast events, so the actual speed-up happens in whatever listens for those messages.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TechResearchDetailPopup : UIPopup 
{
    //科技项图标
    private const string techIcon = "popBg/techIcon";
    //科技项名称标签
    private const string titleLab = "popBg/titleBg/titleLab";
    //科技项描述标签
    private const string descLabel = "popBg/descLabel";
    //科技项力量标签
    private const string powerLabel = "popBg/powerLabel";

    //当前级的名称
    private const string curLvLab = "popBg/curLvLab";
    //当前级的信息
    private const string curLvValueLab = "popBg/curLvValueLab";

    //下一级的名称
    private const string nextLvLab = "popBg/ingNode/nextLvLab";
    //下一级的信息
    private const string nextLvValueLab = "popBg/ingNode/nextLvValueLab";

    //进度条
    private const string progress = "popBg/ingNode/progress";
    //进度条前景
    private const string progressFg = "popBg/ingNode/progress/foreground";
    //进度条标签
    private const string progressTime = "popBg/ingNode/progress/timeLabel";


    //某一级的名称标签
    private const string lvLab = "popBg/lvLab";

    //满级的显示信息
    private const string fullNode = "popBg/fullNode";
    //进行中的信息显示节点
    private const string ingNode = "popBg/ingNode";

    //金币加速按钮
    private const string coinAcceBtn = "popBg/ingNode/coinAcceBtn";
    //金币加速按钮标签
    private const string coinAcceBtnLab = "popBg/ingNode/coinAcceBtn/coinAcceBtnLab";
    //金币加速的金币数量标签
    private const string coinNumLab = "popBg/ingNode/coinAcceBtn/coinNumLab";
    //道具加速按钮
    private const string propAcceBtn = "popBg/ingNode/propAcceBtn";
    //道具加速按钮标签
    private const string propAcceBtnLab = "popBg/ingNode/propAcceBtn/propAcceBtnLab";

    private int remainTime;
    private int totalTime;
    private Tech tech;
    private int techId;
    /// <summary>
    /// Message names that the button handlers broadcast. Listeners match on these exact strings.
    /// </summary>
    public const string CoinBtnClick = "CoinBtnClick";
    public const string PropBtnClick = "PropBtnClick";

    private const string CurrentLevel = "popBg/CurrentLevel";
    private const string NextLevel = "popBg/NextLevel";
    private const string UpgradeArrow = "popBg/UpgradeArrow";

    public TechResearchDetailPopup()
    {
    }

    protected override void OnInit()
    {

        Trans.Init(coinAcceBtn, propAcceBtnLab, propAcceBtn, coinAcceBtnLab,
            powerLabel, techIcon, curLvValueLab, descLabel, curLvLab, 
            titleLab,
            nextLvValueLab, nextLvLab,
            progressTime, progressFg, progress, fullNode, ingNode, coinNumLab, lvLab,CurrentLevel,NextLevel,UpgradeArrow);

        InitEvent();
    }

    private void Start()
    {
        var container = Trans;
        container[curLvLab].text = UIUtil.XLAT("Current_level");
        container[nextLvLab].text = UIUtil.XLAT("Next_level");
        container[propAcceBtnLab].text = UIUtil.XLAT("SpeedDaoju");
        container[fullNode].text = UIUtil.XLAT("Max_Level");//"已经研究满级";
    }


    private void InitEvent()
    {
        var container = Trans;
        container[coinAcceBtn].onClick = () => {
            // The popup only reports the tap. It does not send any request itself.
            Broadcast(CoinBtnClick);
        };
        container[propAcceBtn].onClick = () => {
            Broadcast(PropBtnClick);
        };
    }

    public override void OnPreClose()
    {
        // Lets listeners react before the popup closes.
        Broadcast(PreClose);
    }


    public void RefreshView(int techId, Progress workProgress)
    {
        var tech = TechMgr.Instance.GetTech(techId);
        if (tech == null)
        {
            // An unknown id returns early and keeps the tech from the previous call, so the
            // display is unchanged.
            return;
        }
        this.tech = tech;

        // The full-level state is decided first, so later early returns still leave the right node
        // visible.
        SetFullNode(tech.state == TechState.Full);

        var container = Trans;
        container[lvLab].text = tech.GetLvString();
        container[titleLab].text = tech.Name;
        container[descLabel].text = tech.Desc;
        container[techIcon].spriteName = tech.Icon;
        container[powerLabel].text = string.Format("{0}:{1}", UIUtil.XLAT("Tech_power_Add"), tech.Power);//科技力量增加：{0}

        container[curLvValueLab].text = UIUtil.GetAttrString(tech.Attr.Name, tech.Attr.Value);
        container[CurrentLevel].text = "Lv:" + tech.CurLevel;
        // The next level is always the current level plus one. At full level it is hidden by
        // SetFullNode.
        container[NextLevel].text = "Lv:" + (tech.CurLevel + 1);

        //未开始 或者 在研究中
        if (tech.state != TechState.Full)
        {
            var techLevel = tech.GetNextLvCfgData();
            if (techLevel == null)
            {
                // Without configuration data for the next level, the timing block below is
                // skipped.
                return;
            }
            var attr = techLevel.Attr;
            container[nextLvValueLab].text = UIUtil.GetAttrString(attr.Name, attr.Value);

            // The timing stored on the tech wins, and the passed workProgress is the fallback.
            Progress techTimeData = tech.progress == null ? workProgress : tech.progress;
            if (techTimeData != null)
            {
                var nowTime = TimeDataMgr.Instance.ServerTime;
                totalTime = techTimeData.total_time;
                // Seconds left at the current server time. For example, begin 1000, total 600 and
                // now 1300 give 300.
                remainTime = techTimeData.begin_time + techTimeData.total_time - nowTime;

                var coins = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(remainTime);
                // The coin price is rounded up, so a cost of 4.2 is shown as 5.
                container[coinNumLab].text = Mathf.Ceil(coins).ToString();

                OnSecond(nowTime);
            }


        }
    }

    private void SetFullNode(bool v)
    {
        var container = Trans;
        // The full node and the in-progress node are toggled in opposite directions, so exactly
        // one of them shows.
        if (container[fullNode].activeSelf != v)
        {
            container[fullNode].activeSelf = v;
        }
        if (container[ingNode].activeSelf == v)
        {
            container[ingNode].activeSelf = !v;
        }
        container[UpgradeArrow].activeSelf = !v;
        container[NextLevel].activeSelf = !v;
    }


    private void OnSecond(int serverTime)
    {
        // A tick before any successful RefreshView finds tech null and closes the popup.
        // RefreshView must therefore run first.
        if (tech == null)
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
            return;
        }
        if (tech.state == TechState.Full)
        {
            // A tech that reaches full level while the popup is open switches to the full-level
            // view instead of closing.
            SetFullNode(true);
            return;
        }
        if (remainTime <= 0)
        {
            // A count of zero or less closes the popup. This includes a tech that is not at full
            // level but had no timing data, where remainTime keeps its previous value, 0 on first
            // use.
            ActiveClose();
            return;
        }
        Trans[progressTime].text = DataUtil.SecondsFormat(remainTime);
        // Fraction of time elapsed. For example, total 600 and remain 150 give a value of 0.75.
        Trans[progress].slider.value = (totalTime - remainTime) * 1.0f / totalTime;
        var coins = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(remainTime);
        // The price is recomputed each tick, so it drops as the remaining time shrinks.
        Trans[coinNumLab].text = Mathf.Ceil(coins).ToString();

        remainTime--;
    }

    private void ActiveClose()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    protected override void OnEnable()
    {
        // Ticks arrive only while the popup is enabled, and OnDisable unsubscribes, so no handler
        // is added twice.
        TimeDataMgr.Instance.OnSecondEvent += OnSecond;
    }

    protected override void OnDisable()
    {
        TimeDataMgr.Instance.OnSecondEvent -= OnSecond;
    }
}
