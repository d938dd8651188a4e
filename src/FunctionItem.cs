/*
 * Draws one button of a building's function popup and reports clicks as "BUILD_FUNCTION_SELECT"
 * with the button's Message. InitView picks one of three looks: plain icon and name, a buff view
 * for a resource field's button 118, or a countdown view for a resource field's button 116. Two
 * independent countdowns can drive the label: a per-second TimeMgr timer over curProgress for an
 * active buff, and a subscription to TimeDataMgr's timer event for field progress. InitView and
 * OnDisable both stop both countdowns, so a reused item stops ticking for its previous building.
 */
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class FunctionItem : UIBase
{
    const string IconSprite = "IconSprite";
    const string IconName = "IconName";
    const string ContainerBuff = "ContainerBuff";
    const string LabelBuffItem = "ContainerBuff/LabelBuffItem";
    const string LabelBuffDesc = "ContainerBuff/LabelBuffDesc";

    /// <summary>
    /// Table row of the button this item shows; the click and the end of a countdown both read it.
    /// </summary>
    WorldButtonPB button;

    /// <summary>
    /// Remaining buff seconds, counted down by TimerCallback; timerID is -1 while no TimeMgr timer
    /// runs.
    /// </summary>
    int curProgress = 0;
    /// <summary>
    /// Guards against subscribing OnDispatchTimer twice to the shared event, which would double
    /// each tick. It also makes removal do nothing when not subscribed.
    /// </summary>
    bool bHasTimer = false;
    int timerID = -1;
    TimeInfo timeInfo = new TimeInfo();
    /// <summary>
    /// TimeDataMgr passes a function that refreshes timeInfo in place. Once the progress ends, the
    /// item unsubscribes and returns to the plain icon; otherwise it shows the remaining time.
    /// </summary>
    void OnDispatchTimer(TimeDataMgr.TimerProgress func)
    {
        func(ref timeInfo);
        if (timeInfo.IsTimeEnd)
        {
            RemoveDispatchTimer();
            normalIcon(button);
        }
        else
        {
            Trans[LabelBuffDesc].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(timeInfo.RemainTime));
        }
    }

    void AddDispatchTimer()
    {
        if (!bHasTimer)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnDispatchTimer;
            bHasTimer = true;
        }
    }

    void RemoveDispatchTimer()
    {
        if (bHasTimer)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnDispatchTimer;
            bHasTimer = false;
        }
    }

    protected override void OnInit()
    {
        Trans.Init(new string[]
                   {
                       IconSprite, IconName, ContainerBuff, LabelBuffItem, LabelBuffDesc
                   });

        Trans.Root.onClick = OnItemClick;
    }

    protected override void OnDisable()
    {
        Singleton<TimeMgr>.Instance.Close(timerID);
        timerID = -1;
        RemoveDispatchTimer();
    }

    void OnItemClick()
    {
        AppFacade.Instance.SendNotification<string>("BUILD_FUNCTION_SELECT", button.Message);
    }

    /// <summary>
    /// Runs once per second. Example: a buff with remainTime 3.7 starts at 3 and shows 2, 1, then
    /// 0, after which the timer is closed and 0 stays on the label.
    /// </summary>
    void TimerCallback()
    {
        curProgress -= 1;
        if (curProgress <= 0)
        {
            Singleton<TimeMgr>.Instance.Close(timerID);
            timerID = -1;
        }
        UpdateResFieldBuffTimeLabel();
    }

    void UpdateResFieldBuffTimeLabel()
    {
        Trans[LabelBuffDesc].text = string.Format("[B]{0}\n{1}[-]", UIUtil.XLAT("TimeRemaining"), DataUtil.SecondsFormat(curProgress));
    }

    public void InitView(WorldButtonPB button, CityEntityVO entityVO)
    {
        // The item can be reused for another button, so any earlier countdown is stopped and state
        // reset first. button is stored even when entityVO is null.
        Singleton<TimeMgr>.Instance.Close(timerID);
        timerID = -1;
        curProgress = 0;
        this.button = button;
        RemoveDispatchTimer();
        if (entityVO == null)
        {
            Debuger.LogError("FunctionItem InitView() entityVO is null!");
            return;
        }
        Trans[IconSprite].shaderSpriteName = button.Icon;
        if (CityMgr.IsResField(entityVO.Type) && button.ID == 118)
        {
            UpdateGainBtnView(button, entityVO);

        }
        else if (CityMgr.IsResField(entityVO.Type) && button.ID == 116)
        {
            UpdateDispatchBtnView(button, entityVO);
        }
        else
        {
            normalIcon(button);
        }
    }

    private void normalIcon(WorldButtonPB button)
    {
        Trans[ContainerBuff].gameObject.SetActive(false);
        Trans[IconName].gameObject.SetActive(true);
        Trans[IconName].text = UIUtil.XLAT(button.Name, true);
        Trans[IconSprite].shaderSprite.SetShader(null);
    }

    /// <summary>
    /// Loads the field's server progress into timeInfo and evaluates it once. An ended progress
    /// shows the plain icon. Otherwise the icon is greyed, the name hidden and the time shown until
    /// OnDispatchTimer sees the end.
    /// </summary>
    private void UpdateDispatchBtnView(WorldButtonPB button, CityEntityVO entityVO)
    {
        Progress pg = Singleton<ServerDataMgr>.Instance.GetResFieldProgressByID(entityVO.ServerID);
        timeInfo.SetTime(pg);
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
        if (timeInfo.IsTimeEnd)
        {
            normalIcon(button);
            return;
        }
       
        Trans[ContainerBuff].gameObject.SetActive(true);
        Trans[LabelBuffItem].gameObject.SetActive(false);
        Trans[LabelBuffDesc].gameObject.SetActive(true);
        Trans[IconName].gameObject.SetActive(false);
        Trans[LabelBuffDesc].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(timeInfo.RemainTime));
        Trans[IconSprite].shaderSprite.SetShader(Shader.Find("Sprites/DirectGray"));
        AddDispatchTimer();
    }

    /// <summary>
    /// With no buff on the entity, shows how many of the field's buff item the player owns and the
    /// item's name. With exactly one buff, shows its remaining time on a greyed icon and starts the
    /// per-second countdown. More than one buff is logged and leaves the label text unset.
    /// </summary>
    private void UpdateGainBtnView(WorldButtonPB button, CityEntityVO entityVO)
    {
        Trans[ContainerBuff].gameObject.SetActive(true);
        Trans[LabelBuffItem].gameObject.SetActive(true);
        Trans[IconName].gameObject.SetActive(false);
        if (!EntityBuffMgr.Instance().IsEntityExistBuffByID(entityVO.ServerID))
        {
            ResFieldProxy m_proxy = AppFacade.Instance.RetrieveProxy(ResFieldProxy.NAME) as ResFieldProxy;
            int itemID = m_proxy.GetResBuffItemIDByBuildType(entityVO.BuildData.ID);
            if (itemID == -1)
            {
                Debuger.LogError("FunctionItem InitView() No Find Correct itemID");
                return;
            }
            ItemsField item = null;
            Singleton<ServerDataMgr>.Instance.GetItemInfo(itemID, out item);
            if (item == null)
            {
                Debuger.LogError("FunctionItem InitView() itemsField is null! itemsID : " + itemID);
                return;
            }
            Trans[LabelBuffItem].text = string.Format("[B]{0}:{1}[-]", UIUtil.XLAT("Own"), item.count);
            ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(itemID);
            Trans[LabelBuffDesc].text = UIUtil.XLAT(itemPB.Name, true);
            Trans[IconSprite].shaderSprite.SetShader(null);
        }
        else
        {
            Trans[LabelBuffItem].gameObject.SetActive(false);
            if (EntityBuffMgr.Instance().EntityBuffNumByID(entityVO.ServerID) > 1)
            {
                Debuger.LogError("FunctionItem InitView() buff num more than 1!");
                return;
            }
            Buff buff = EntityBuffMgr.Instance().GetBuffByEntityServerID(entityVO.ServerID);
            if (buff == null)
            {
                Debuger.LogError("FunctionItem InitView() buff is null! " + entityVO.ServerID);
                return;
            }

            Trans[LabelBuffDesc].text = string.Format("[B]{0}\n{1}[-]", UIUtil.XLAT("TimeRemaining"), DataUtil.SecondsFormat((int)buff.remainTime));
            Trans[IconSprite].shaderSprite.SetShader(Shader.Find("Sprites/DirectGray"));
            curProgress = (int)buff.remainTime;
            timerID = Singleton<TimeMgr>.Instance.ScheduleUpdate(TimerCallback, 1f, true);
        }
    }
}
