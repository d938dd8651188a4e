/*
 * Shows one active skill in the skill list and tracks its state and countdown. InitItem looks up
 * the skill's type row, works out its state from LordTalentDataCenter, and draws the icon, name
 * and time label. While the skill is running or cooling down, OnTimer is attached to TimeDataMgr's
 * timer event. Each tick refreshes the countdown, and when a cooldown ends the skill becomes
 * usable again. Clicking the item sends "on_initiative_item_click" with its index, data and state.
 * Activation replies and finish pushes arrive through global events that are held only while the
 * item is enabled.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

internal class InitiativeSkillItem : UIBase
{
    /// <summary>
    /// Defaults to an empty record until InitItem stores the row for this item.
    /// </summary>
    private ClickableSkillPB skillData = new ClickableSkillPB();
    /// <summary>
    /// Start and total time of the current running or cooldown period. TimeDataMgr fills in the
    /// remaining time and the end flag.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();

    #region Prefab Path

    private const string selectSpr = "SelectSpr";
    private const string iconBG = "IconBG";
    private const string iconSpr = "IconBG/IconSpr";
    private const string coolDownSpr = "IconBG/CoolDownSpr";
    private const string remainTimeLabel = "RemainTimeLabel";
    private const string nameBG = "NameBG";
    private const string nameLabel = "NameBG/NameLabel";

    #endregion

    #region Internal Datas

    /// <summary>
    /// The state shown on this item and sent with every click. The window uses it to choose the
    /// button's label and action.
    /// </summary>
    private InitiativeSkillState state;

    /// <summary>
    /// Position in the list, sent with clicks so the window knows which item to mark as selected.
    /// </summary>
    private int Index;

    #endregion

    protected override void OnInit()
    {
        // Caches only the child nodes this script reads by key. selectSpr is not in this list.
        Trans.Init(iconSpr, coolDownSpr, remainTimeLabel, nameLabel);
        // A click on the whole item only reports the selection. The window owns the use button.
        Trans.Root.onClick = OnItemClick;
    }

    public void InitItem(int index, ClickableSkillPB data)
    {
        Index = index;
        skillData = data;
        // The type table supplies the icon. Without a row the item keeps its previous look, but
        // Index and skillData are already replaced.
        TalentTechTypePB type = TableDataMgr.GetTable<TalentTechTypeTable>().GetData(data.TalentTechID);
        if (type == null)
        {
            return;
        }

        // The checks below run in order and later matches override earlier ones: Locked, then
        // CanUse if active, then Continually if engaged, then CoolDown if cooling. A skill found
        // both engaged and cooling ends in CoolDown, using the cooling times.
        state = InitiativeSkillState.Locked;
        // Detach first, because InitWindow reuses item objects and an earlier skill may have left
        // its timer handler attached.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        if (Singleton<LordTalentDataCenter>.Instance.IsSkillActive(data.TalentTechID))
        {
            state = InitiativeSkillState.CanUse;
        }

        ActiveSkillInfo skillState =
            Singleton<LordTalentDataCenter>.Instance.GetEngagedSkillData(data.TalentTechID);
        if (skillState != null)
        {
            state = InitiativeSkillState.Continually;
            SetTimer(skillState);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }

        ActiveSkillInfo cool = Singleton<LordTalentDataCenter>.Instance.GetCoolingSkillData(data.TalentTechID);
        if (cool != null)
        {
            state = InitiativeSkillState.CoolDown;
            SetTimer(cool);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }

        Trans[iconSpr].spriteName = type.Icon;
        Trans[nameLabel].text = UIUtil.XLAT(data.Name);
        Trans[coolDownSpr].spriteName = type.Icon;
        // Hide the cooldown overlay here because only the CoolDown case of UpdateSkillState turns
        // it on, and no other case turns it off.
        Trans[coolDownSpr].activeSelf = false;
        UpdateSkillState(state);

        // The first item selects itself and sends a click, so the detail pane is filled as soon as
        // the list is built.
        if (index == 0)
        {
            ShowSelectSpr();
            OnItemClick();
        }
    }

    /// <summary>
    /// Changes only the visible parts each state uses. CanUse, Continually and CoolDown do not
    /// reset the icon colour or hide the overlay.
    /// </summary>
    private void UpdateSkillState(InitiativeSkillState state)
    {
        switch (state)
        {
            case InitiativeSkillState.CanUse:
                Trans[remainTimeLabel].activeSelf = false;
                Trans[nameLabel].label.color = ConstColor.LightYellow;
                break;

            case InitiativeSkillState.Continually:
                Trans[remainTimeLabel].activeSelf = true;
                Trans[remainTimeLabel].label.color = ConstColor.LightGreen;
                Trans[nameLabel].label.color = ConstColor.LightYellow;
                break;

            case InitiativeSkillState.CoolDown:
                Trans[coolDownSpr].activeSelf = true;
                Trans[remainTimeLabel].activeSelf = true;
                Trans[remainTimeLabel].label.color = ConstColor.LightRed;
                Trans[nameLabel].label.color = ConstColor.LightYellow;
                break;

            // Reached for Locked: the icon turns black and the name gray.
            default:
                Trans[remainTimeLabel].activeSelf = false;
                Trans[iconSpr].sprite.color = UnityEngine.Color.black;
                Trans[nameLabel].label.color = ConstColor.LightGray;
                break;
        }
    }

    public void SetTimer(ActiveSkillInfo data)
    {
        timeInfo.StartTime = data.start_time;
        timeInfo.TotalTime = data.total_time;
        // GetProgress fills in the remaining time and end flag from the start and total times, so
        // the label is correct before the first tick.
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
    }

    /// <summary>
    /// The timer event passes in a progress function, and calling it on timeInfo brings the
    /// remaining time up to date.
    /// </summary>
    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        func(ref timeInfo);

        if (!timeInfo.IsTimeEnd)
        {
            Trans[remainTimeLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(timeInfo.RemainTime));
            if (state == InitiativeSkillState.CoolDown)
            {
                Trans[coolDownSpr].activeSelf = true;
                // The overlay fill is the fraction of cooldown left. For example, 30 seconds left
                // of 120 gives 0.25. The float cast happens before the division, so the result is
                // not cut to 0.
                Trans[coolDownSpr].sprite.fillAmount = (float) timeInfo.RemainTime/timeInfo.TotalTime;
            }
        }
        else
        {
            // Only a finished cooldown changes state here. A finished running period waits for the
            // finish push, which turns it into CoolDown.
            if (state == InitiativeSkillState.CoolDown)
            {
                state = InitiativeSkillState.CanUse;
                UpdateSkillState(state);
            }
        }
    }

    private void OnUseButtonClick()
    {
        switch (state)
        {
            case InitiativeSkillState.Locked:
                AppFacade.Instance.SendNotification("close_initiative_skill_window");
                AppFacade.Instance.SendNotification<int>("show_initiative_skill_detail", skillData.TalentTechID);
                break;

            case InitiativeSkillState.CanUse:
                //是否达到体力上限，提示不能使用
                if (skillData.TalentTechID == 303 &&
                    Singleton<UserDataMgr>.Instance.Physical >= Singleton<UserDataMgr>.Instance.PhysicalMax)
                {
                    Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("TalentDesc_02"), MessageBoxType.Ok, string.Empty,
                        string.Empty).OnConfirm(() => { });
                    return;
                }
                BaseProxy<LordTalentProxy>.Instance.SendUserActiveSkillReq(skillData.TalentTechID);
                break;
        }
    }

    /// <summary>
    /// Handles the reply to an activation request for this skill. skill_state 1 means the skill is
    /// now running; any other value means it is cooling down.
    /// </summary>
    private void UpdateTimeInfo(int id, UserActiveSkillResp resp)
    {
        if (id == skillData.TalentTechID)
        {
            timeInfo.StartTime = resp.start_time;
            timeInfo.TotalTime = resp.total_time;
            Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            if (resp.skill_state == 1)
            {
                state = InitiativeSkillState.Continually;
            }
            else
            {
                state = InitiativeSkillState.CoolDown;
            }
            UpdateSkillState(state);
        }
    }

    private void HandleSkillFinishState(ActiveSkillInfo info)
    {
        if (info.skill_id == skillData.TalentTechID)
        {
            timeInfo.StartTime = info.start_time;
            timeInfo.TotalTime = info.total_time;
            Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
            // Detach and reattach so the handler is attached exactly once, whether or not a
            // countdown was already running.
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            // When a running skill finishes, its cooldown starts, using the new times from the
            // push.
            if (state == InitiativeSkillState.Continually)
            {
                state = InitiativeSkillState.CoolDown;
            }
            UpdateSkillState(state);
        }
    }

    public void ShowSelectSpr()
    {
        Trans[selectSpr].activeSelf = true;
    }

    public void HideSelectSpr()
    {
        Trans[selectSpr].activeSelf = false;
    }

    private void OnItemClick()
    {
        // The mediator passes this on to the window, which then shows the details and the button
        // for this skill and state.
        AppFacade.Instance.SendNotification<int, ClickableSkillPB, InitiativeSkillState>("on_initiative_item_click", Index, skillData, state);
    }

    protected override void OnEnable()
    {
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
        // Stops countdown updates while the item is hidden. The next InitItem reattaches the
        // handler if the skill still has a timed state.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int, UserActiveSkillResp>("update_initiative_skill_time_info",
            UpdateTimeInfo);
        Singleton<GlobalEventMgr>.Instance.AddListener<ActiveSkillInfo>("handle_skill_finishi_push",
            HandleSkillFinishState);
    }

    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int, UserActiveSkillResp>("update_initiative_skill_time_info",
            UpdateTimeInfo);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<ActiveSkillInfo>("handle_skill_finishi_push",
            HandleSkillFinishState);
    }
}
