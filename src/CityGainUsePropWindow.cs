/*
 * Window that lists the props able to grant one buff type, with the player's gold and a countdown
 * bar for that type's active global buff. RefreshView does all the drawing. It sets the title and
 * description from CityGainTable and fills the bar when GlobalBuffMgr has an active buff of the
 * type. It then releases the grid's rows and loads a fresh CityGainUsePropItem for each prop that
 * is owned or sold in the shop. While enabled, the window follows the shared timer to advance the
 * bar. From Start until PreClose it redraws on item changes, updating only the coin label when
 * gold changes.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class CityGainUsePropWindow : UIFullScreen, IPoolRelease
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    public const string coinBtn = "coinBtn";
    public const string coinNum = "coinBtn/coinNum";

    public const string progress = "progressNode/progress";
    public const string progressFg = "progressNode/progress/foreground";
    public const string progressTime = "progressNode/progress/timeLabel";
    public const string describeLabel = "progressNode/Label";

    public const string scrollView = "scrollViewBg/scrollView";
    public const string grid = "scrollViewBg/scrollView/grid";

    /// <summary>
    /// True only while the shown type has an active buff; OnTimer does nothing otherwise.
    /// </summary>
    bool needTimer = false;
    private BuffType curBuffType = BuffType.None;
    /// <summary>
    /// Reused across refreshes and ticks: RefreshView seeds it from the buff's progress, and each
    /// timer tick updates it in place by ref.
    /// </summary>
    private TimeInfo timeInfo  = new TimeInfo();
    
    protected override void OnInit()
    {
        Trans.Init(new string[]
                   {
                       closeBtn, backBtn, titleSpr, coinBtn, coinNum,progress,
                       describeLabel, scrollView, grid
        });

        InitEvent();
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    public void RefreshView(BuffType type)
    {
        curBuffType = type;
        UITransContainer container = Trans;
        CityGainPB table = TableDataMgr.GetTable<CityGainTable>().GetData((int)type);
        if (table != null)
        {
            SetTitleName(titleSpr, "citygain");
            container[describeLabel].text = UIUtil.XLAT(table.Desc);
        }

        // BuffType.None has no active buff to look up, so the bar is simply hidden.
        if (curBuffType != BuffType.None)
        {
            GlobalBuff buff = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuffByType(type);

            needTimer = (buff != null);
            container[progress].activeSelf = needTimer;
            if (buff != null)
            {
                timeInfo.SetTime(buff.mProgress);
                Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
                container[progressTime].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
                container[progress].slider.value = timeInfo.TimeProgress;
            }
        }
        else
        {
            container[progress].activeSelf = false;
        }

        // Clears the grid's rows from the previous refresh before the new ones are attached.
        ReleaseToPool();

        var propIds = Singleton<GlobalBuffMgr>.Instance.GetBuffPropIds(type);
        for (int i = 0; i < propIds.Count; i++)
        {
            if (ShouldShowItem(propIds[i]))
            {
                GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/CityGainUsePropItem",
                        ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, itemObj.transform);
                var item = itemObj.GetComponent<CityGainUsePropItem>();

                item.RefreshView(propIds[i]);
            }
        }
        // Lays out the newly attached rows, then resets the scroll view's position after the list
        // is rebuilt.
        Trans[grid].grid.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    /// <summary>
    /// Example: a prop owned 0 times with a nonzero ShopID is shown because it can be bought; with
    /// ShopID 0 it is hidden. Any owned prop is shown, and ids missing from ItemTable are hidden.
    /// </summary>
    private bool ShouldShowItem(int propId)
    {
        //BagItem下数量
        ItemPB itemTb = TableDataMgr.GetTable<ItemTable>().GetData(propId);
        int num = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(propId);
        if (itemTb == null) return false;
        if (num > 0)
        {
            return true;
        }
        else
        if (itemTb.ShopID == 0)
        {
            return false;
        }
        return true;
    }

    void Start()
    {
        string num = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold).ToString();
        Trans[coinNum].text = num;
        // Subscribed here and removed in OnPreClose, so item changes redraw the window for as long
        // as it stays open.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChange;
    }

    /// <summary>
    /// A change to gold only updates the coin label, as Start reads gold from that label. Any
    /// other item change rebuilds the whole view.
    /// </summary>
    private void OnItemChange(int propId, int newVal, int changed)
    {
        if(propId == (int)ItemBaseType.Gold)
        {
            Trans[coinNum].text = newVal.ToString();
        }
        else
        {
            // A non-gold change can alter which props are owned or buyable, so the full list is
            // rebuilt for the stored type.
            RefreshView(curBuffType);
        }
    }

    public override void OnPreClose()
    {
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChange;

        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        UnityEngine.Transform trans = Trans[grid].transform;
        UIUtil.ReleaseUIObj(trans, false);
    }

    //刷新增益表现
    protected override void OnEnable()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }

    //停止刷新增益表现
    protected override void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
    
    /// <summary>
    /// func is the timer's progress callback applied to timeInfo by ref; while time remains it
    /// refreshes the label and slider, and once time ends the bar is hidden.
    /// </summary>
    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (!needTimer)
        {
            return;
        }
        
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[progressTime].label.text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            Trans[progress].slider.value = timeInfo.TimeProgress;
        }
        else
        {
            Trans[progress].activeSelf = false;
        }
    }
}
