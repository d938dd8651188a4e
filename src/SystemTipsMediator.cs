/*
 * Turns game notifications into toast messages and sounds. As a PureMVC mediator it lists the
 * notification names it wants, and HandleNotification passes each body, typed, to a matching
 * handler. Most handlers look up a config table row, format a localized template and call
 * UIMgr.Toast, returning without a toast when the row is missing. Building updates go through
 * SystemTipsDataMgr, which remembers each building's previous level, state and production so that
 * upgrades, demolitions and finished training or research can be found by comparing old with new.
 * Item updates attach a handler to ServerDataMgr.OnItemChanged that detaches itself after one
 * change.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using System;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Map;

internal class SystemTipsMediator : BaseMediator<SystemTipsMediator, SystemTipsWindow>
{
    /// <summary>
    /// Passes null to the base constructor; AddEvent and RemoveEvent both check View before using
    /// it.
    /// </summary>
    public SystemTipsMediator() : base(null)
    {
    }

    #region Event

    private void AddEvent()
    {
        // Listens for the view's PreClose event so the mediator can release the view when it
        // closes.
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        // The listener is removed before View is cleared, because RemoveEvent does nothing once
        // View is null.
        RemoveEvent();

        View = null;
    }
    #endregion

    #region PureMVC

    public override IList<string> ListNotificationInterests()
    {
        // Each name added here has a case in HandleNotification; a name added without one would
        // fall into the default case and be ignored.
        List<string> ret = new List<string>();

        ret.Add("build_state_info_update_tips");

        ret.Add("item_update_tips");

        ret.Add("new_mail_tips");

        ret.Add("equip_finish_tips");

        ret.Add("daily_task_score_increase_tips");

        ret.Add("train_soldier_at_once_tips");

        ret.Add("finish_tech_at_once_tips");

        ret.Add("march_time_end_tips");

        ret.Add("buy_item_success_tips");

        ret.Add("play_sound_on_world_entity_click");

        ret.Add("play_sound_on_march_queue_click");

        ret.Add("item_buy_and_use_tips");

        return ret;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // Each case names the body type its handler expects, so sender and case must agree on that
        // type.
        switch (notification.Name)
        {
            case "build_state_info_update_tips":
                {
                    notification.Receive<BuildInfo>(HandleBuildStateInfoUpdateTips);
                }
                break;
            case "item_update_tips":
                {
                    notification.Receive<List<ItemsField>>(HandleUpdateItemTips);
                }
                break;
            case "new_mail_tips":
                {
                    notification.Receive<Mail>(HandleNewMailTips);
                }
                break;
            case "equip_finish_tips":
                {
                    notification.Receive<EquipInfo>(HandleEquipFinishTips);
                }
                break;
            case "daily_task_score_increase_tips":
                {
                    notification.Receive<int>(HandleDailyTaskScoreIncreaseTips);
                }
                break;
            case "train_soldier_at_once_tips":
                {
                    notification.Receive<SoldierInfo>(HandleTrainSoldierAtOnceTips);
                }
                break;
            case "finish_tech_at_once_tips":
                {
                    notification.Receive<TechInfo>(HandleFinishTechAtOnceTips);
                }
                break;
            case "march_time_end_tips":
                {
                    notification.Receive<MarchStepType>(HandleMarchTimeEndTips);
                }
                break;
            case "buy_item_success_tips":
                {
                    notification.Receive<List<ItemsField>>(HandleBuyItemSuccessTips);
                }
                break;
            case "play_sound_on_world_entity_click":
                {
                    notification.Receive<int>(HandlePlaySoundOnWorldEntityClick);
                }
                break;
            case "play_sound_on_march_queue_click":
                {
                    notification.Receive<int>(HandlePlaySoundOnMarchQueueClick);
                }
                break;
            case "item_buy_and_use_tips":
                {
                    notification.Receive<int>(HandleItemBuyAndUseTips);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    #region Handle

    void HandleMarchTimeEndTips(MarchStepType type)
    {
    }

    /// <summary>
    /// Plays a sound chosen by world entity id: 15 plays WORLD_CITY_NEW, 1 through 4 inclusive play
    /// WORLD_SPACE, and 12 plays WORLD_WONDER. Any other id plays nothing.
    /// </summary>
    void HandlePlaySoundOnWorldEntityClick(int id)
    {
        if (id == 15)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_CITY_NEW);
        }
        else if (1 <= id && id <= 4)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_SPACE);
        }
        else if (id == 12)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_WONDER);
        }
    }

    void HandlePlaySoundOnMarchQueueClick(int id)
    {
        // Ids 1 and 49 play the gather sound, 4, 10 and 13 the march sound, and 7 the scout sound;
        // any other id is silent.
        if (id == 1 ||
            id == 49)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_MARCH_GATHER);
        }
        else if (id == 4 ||
            id == 10 ||
            id == 13)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_MARCH);
        }
        else if (id == 7)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.WORLD_MARCH_SCOUT);
        }
    }

    void HandleItemBuyAndUseTips(int id)
    {
        // Toasts only when the player owns none of the item (count <= 0); owning at least one
        // skips the toast.
        var num = ServerDataMgr.Instance.GetItemInfoNum(id);

        if (num <= 0)
        {
            var data = TableDataMgr.GetTable<ItemTable>().GetData(id);

            if (data == null)
            {
                Debuger.LogError("data is null");
                return;
            }
            string name = UIUtil.XLAT(data.Name);

            // Tips_Txt19 takes the localized item name as its single argument.
            string toast = string.Format(UIUtil.XLAT("Tips_Txt19"), name);

            Singleton<UIMgr>.Instance.Toast(toast);
        }
    }

    void HandleBuyItemSuccessTips(List<ItemsField> items)
    {
        // Joins localized item names, each followed by a space, then appends Buy_Success. For
        // example, items A and B give "A B " plus the success text. An empty list toasts only the
        // success text.
        string tips = string.Empty;

        for (int i = 0; i < items.Count; i++)
        {
            var data = TableDataMgr.GetTable<ItemTable>().GetData(items[i].item_id);

            if (data == null)
            {
                Debuger.LogError("data is null");
                // A missing row returns here, so neither the toast nor the purchase sound plays.
                return;
            }

            tips = tips + UIUtil.XLAT(data.Name) + " ";
        }

        tips += UIUtil.XLAT("Buy_Success");

        Singleton<UIMgr>.Instance.Toast(tips);

        AudioManager.Instance.PlaySound(GameSoundEnum.ITEM_BUY);
    }

    void HandleFinishTechAtOnceTips(TechInfo info)
    {
        var techData = TableDataMgr.GetTable<TechTypeTable>().GetDataByTechId(info.tech_id);

        if (techData == null)
        {
            return;
        }

        // Shows info.cur_level as sent, while the research completion path in
        // HandleBuildStateInfoUpdateTips shows TechMgr's CurLevel + 1.
        var tips = string.Format(UIUtil.XLAT("Tips_Txt01"), info.cur_level, UIUtil.XLAT(techData.NameKey));

        Singleton<UIMgr>.Instance.Toast(tips);
    }

    void HandleTrainSoldierAtOnceTips(SoldierInfo info)
    {
        var soldierData = TableDataMgr.GetTable<SoldierTable>().GetData(info.cfg_id);

        if (soldierData == null)
        {
            return;
        }

        // The level shown comes from the soldier table row, not from the notification body.
        var tips = string.Format(UIUtil.XLAT("Tips_Txt02"), soldierData.Lv, UIUtil.XLAT(soldierData.Name));

        Singleton<UIMgr>.Instance.Toast(tips);
    }

    void HandleEquipFinishTips(EquipInfo info)
    {
        // cfg_id is looked up in EquipLvTable for the level and in ItemTable for the name; if
        // either row is missing, no toast is shown.
        var equipData = TableDataMgr.GetTable<EquipLvTable>().GetData(info.cfg_id);

        if (equipData == null)
        {
            return;
        }

        var itemData = TableDataMgr.GetTable<ItemTable>().GetData(info.cfg_id);

        if (itemData == null)
        {
            return;
        }

        var tips = string.Format(UIUtil.XLAT("Tips_Txt03"), equipData.Lv, UIUtil.XLAT(itemData.Name));

        Singleton<UIMgr>.Instance.Toast(tips);
    }

    void HandleDailyTaskScoreIncreaseTips(int score)
    {
        // Tips_Txt04 takes the score increase as its single argument.
        var tips = string.Format(UIUtil.XLAT("Tips_Txt04"), score);

        Singleton<UIMgr>.Instance.Toast(tips);
    }

    void HandleNewMailTips(Mail mail)
    {
        // The sound plays for every new mail, including types with no toast and cases that return
        // early.
        AudioManager.Instance.PlaySound(GameSoundEnum.RECEIVE_NEW_MAIL);

        string tips = string.Empty;

        // Mail content types not listed below get the sound only.
        switch ((MailContentType)mail.content.type)
        {
            case MailContentType.SeeSuccess:
                {
                    // Spy reports are checked for null before the target player's name is read.
                    if (mail.content.spy_report == null)
                    {
                        Debuger.LogError("spy_report is null");
                        return;
                    }

                    // Outgoing scout results name the scouted player from spy_report.player_info.
                    tips = string.Format(UIUtil.XLAT("Tips_Txt05"), mail.content.spy_report.player_info.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.SeeFail:
                {
                    if (mail.content.spy_report == null)
                    {
                        Debuger.LogError("spy_report is null");
                        return;
                    }

                    tips = string.Format(UIUtil.XLAT("Tips_Txt06"), mail.content.spy_report.player_info.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.BeSeeSuccess:
                {
                    if (mail.content.be_spy_report == null)
                    {
                        Debuger.LogError("be_spy_report is null");
                        return;
                    }

                    // Incoming scout results name the scouting side from be_spy_report.name.
                    tips = string.Format(UIUtil.XLAT("Tips_Txt07"), mail.content.be_spy_report.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.BeSeeFail:
                {
                    if (mail.content.be_spy_report == null)
                    {
                        Debuger.LogError("be_spy_report is null");
                        return;
                    }

                    tips = string.Format(UIUtil.XLAT("Tips_Txt08"), mail.content.be_spy_report.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.AttackMonsterWin:
                {
                    // Monster mails show the monster's world table level and localized name; a
                    // missing row skips the toast.
                    var worldData = TableDataMgr.GetTable<WorldTable>().GetData(mail.content.monster_report.monster_id);

                    if (worldData == null)
                    {
                        return;
                    }
                    string name = UIUtil.XLAT(worldData.Name);
                    tips = string.Format(UIUtil.XLAT("Tips_Txt09"), worldData.lv, name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.AttackMonsterLose:
                {
                    var worldData = TableDataMgr.GetTable<WorldTable>().GetData(mail.content.monster_report.monster_id);

                    if (worldData == null)
                    {
                        return;
                    }
                    string name = UIUtil.XLAT(worldData.Name);
                    tips = string.Format(UIUtil.XLAT("Tips_Txt10"), worldData.lv, name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.AttackCityWin:
                {
                    // City attack mails name the defender, while the defense mails below name the
                    // attacker.
                    tips = string.Format(UIUtil.XLAT("Tips_Txt11"), mail.content.fight_report.defence.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.AttackCityLose:
                {
                    tips = string.Format(UIUtil.XLAT("Tips_Txt12"), mail.content.fight_report.defence.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.DefenseCityWin:
                {
                    tips = string.Format(UIUtil.XLAT("Tips_Txt13"), mail.content.fight_report.attack.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
            case MailContentType.DefenseCityLose:
                {
                    tips = string.Format(UIUtil.XLAT("Tips_Txt14"), mail.content.fight_report.attack.name);

                    Singleton<UIMgr>.Instance.Toast(tips);
                }
                break;
        }
    }

    void HandleBuildStateInfoUpdateTips(BuildInfo info)
    {
        // Resolves the city entity from the build position; SystemTipsDataMgr is keyed by the
        // entity's PositionID from here on.
        var entity = CityMgr.GetEntityByPID(info.build_position);

        if (entity == null || entity.EntityVO == null)
        {
            return;
        }

        int id = entity.EntityVO.PositionID;

        // 等级差值提示
        var level = Singleton<SystemTipsDataMgr>.Instance.GetLevelDicData(id);

        // The new level comes from the level row of info.config_id; a missing row logs and returns
        // before anything is stored.
        var data = TableDataMgr.GetTable<BuildLvTable>().GetData(info.config_id);

        if (data == null)
        {
            Debuger.LogError("build info is null");
            return;
        }

        // An upgrade is a new level above the remembered one: for example, stored 3 and new 4
        // toasts Tips_Txt15 with 4 and the localized building type name.
        if (data.lv > level)
        {
            // 升级建筑
            string build_name = ((BuildType)data.BuildType).ToString().XLAT();

            var tips = string.Format(UIUtil.XLAT("Tips_Txt15"), data.lv, build_name);

            Singleton<UIMgr>.Instance.Toast(tips);
        }
        else if (data.lv == 1 && level > 100)
        {
            // 拆除建筑
            string build_name = ((BuildType)data.BuildType).ToString().XLAT();

            // Reached when the new level is 1 and the remembered level is above 100, which
            // includes the 10000 fallback, so an unseeded position arriving at level 1 also takes
            // this branch.
            var tips = string.Format(UIUtil.XLAT("Tips_Txt16"), build_name);

            Singleton<UIMgr>.Instance.Toast(tips);
        }
        // 训练士兵提示
        if (Singleton<SystemTipsDataMgr>.Instance.IsSoldierBuildType(entity.EntityVO.Type) &&
            info.build_state == BuildInfo.BuildState.PRODUCING)
        {
            // The later HARVEST update reads this record to name the finished soldier, so it is
            // stored while the state is still PRODUCING.
            Singleton<SystemTipsDataMgr>.Instance.UpdateSoldierDicData(id, info.produce_cfg_id);
        }
        else if (Singleton<SystemTipsDataMgr>.Instance.IsResearchBuildType(entity.EntityVO.Type) &&
            info.build_state == BuildInfo.BuildState.PRODUCING)
        {
            // Research works the same way, with the tech being produced stored for the HARVEST
            // update.
            Singleton<SystemTipsDataMgr>.Instance.UpdateTechDicData(id, info.produce_cfg_id);
        }
        // 士兵或科技研发完成提示
        if (Singleton<SystemTipsDataMgr>.Instance.IsKeyExsitInStateDic(id))
        {
            // Completion is a change from a stored PRODUCING state to an incoming HARVEST. A
            // position's first update has no stored state, so it can never count as completion.
            var preState = Singleton<SystemTipsDataMgr>.Instance.GetStateDicData(id);

            if (preState == BuildInfo.BuildState.PRODUCING && info.build_state == BuildInfo.BuildState.HARVEST)
            {
                if (Singleton<SystemTipsDataMgr>.Instance.IsSoldierBuildType(entity.EntityVO.Type))
                {
                    // Returns 0 when nothing was recorded for this position.
                    var trainSoldierId = Singleton<SystemTipsDataMgr>.Instance.GetSoldierDicData(id);

                    var soldierData = TableDataMgr.GetTable<SoldierTable>().GetData(trainSoldierId);

                    if (soldierData == null)
                    {
                        // Returning here skips the level and state writes at the end, so the
                        // stored state is left as it was before this update.
                        return;
                    }

                    var tips = string.Format(UIUtil.XLAT("Tips_Txt02"), soldierData.Lv, UIUtil.XLAT(soldierData.Name));

                    AudioManager.Instance.PlaySound(GameSoundEnum.UI_TRAIN_COMPLETE);

                    Singleton<UIMgr>.Instance.Toast(tips);

                    // Cleared so a later harvest without a new PRODUCING record finds nothing
                    // stored.
                    Singleton<SystemTipsDataMgr>.Instance.RemoveSoldierDicData(id);
                }
                else if (Singleton<SystemTipsDataMgr>.Instance.IsResearchBuildType(entity.EntityVO.Type))
                {
                    var researchTechId = Singleton<SystemTipsDataMgr>.Instance.GetTechDicData(id);

                    var techData = TableDataMgr.GetTable<TechTypeTable>().GetDataByTechId(researchTechId); ;

                    if (techData == null)
                    {
                        return;
                    }

                    // The current level comes from TechMgr rather than the notification; a missing
                    // tech returns before the stored state is updated.
                    var curTech = Singleton<TechMgr>.Instance.GetTech(researchTechId);

                    if (curTech == null)
                    {
                        return;
                    }

                    // The toast shows one above TechMgr's CurLevel: for example, CurLevel 2 shows
                    // level 3.
                    var tips = string.Format(UIUtil.XLAT("Tips_Txt01"), curTech.CurLevel + 1, UIUtil.XLAT(techData.NameKey));

                    Singleton<UIMgr>.Instance.Toast(tips);

                    Singleton<SystemTipsDataMgr>.Instance.RemoveTechDicData(id);
                }
            }
        }

        // Level and state are stored last, after every comparison above, so the next update
        // compares against this one.
        Singleton<SystemTipsDataMgr>.Instance.UpdateLevelDicData(id, data.lv);

        Singleton<SystemTipsDataMgr>.Instance.UpdateStateDicData(id, info.build_state);
    }

    void HandleUpdateItemTips(List<ItemsField> list)
    {
        // Attaches the one-shot handler only for a non-empty update; each attachment handles one
        // later item change and then removes itself.
        if (list.Count > 0)
            ServerDataMgr.Instance.OnItemChanged += OnItemChangedEvent;
    }

    void OnItemChangedEvent(int id, int count, int variable)
    {
        var itemInfo = TableDataMgr.GetTable<ItemTable>().GetData(id);

        // An unknown id returns before the unsubscribe below, so the handler stays attached for
        // the next change.
        if (itemInfo == null)
        {
            return;
        }

        // A used item (variable < 0) with a nonzero Type and no Params toasts Tips_Txt19 with its
        // name.
        if (variable < 0 && itemInfo.Type != 0 && itemInfo.Params == null)
        {
            string name = UIUtil.XLAT(itemInfo.Name);

            string toast = string.Format(UIUtil.XLAT("Tips_Txt19"), name);

            Singleton<UIMgr>.Instance.Toast(toast);
        }

        // A used Type 1 item with Params lists each item it contains. Each amount is the Params
        // count times the number used: for example, Count 5 with variable -2 gives 10.
        if (variable < 0 && itemInfo.Type == 1 && itemInfo.Params != null)
        {
            string toast = UIUtil.XLAT("Tips_Txt20");

            for (int i = 0; i < itemInfo.Params.Items.Count; i++)
            {
                var data = TableDataMgr.GetTable<ItemTable>().GetData(itemInfo.Params.Items[i].ItemID);

                if (data == null)
                {
                    // Contained items with no table row are left out of the list, and the rest are
                    // still shown.
                    continue;
                }

                var need = itemInfo.Params.Items[i].Count * -variable;

                var tipsStr = string.Format(UIUtil.XLAT("Tips_Txt21"), UIUtil.XLAT(data.Name), (need + "  "));

                toast = toast + tipsStr;
            }

            Singleton<UIMgr>.Instance.Toast(toast);
        }

        // Detaching here means one change is handled per subscription, while the gold forwarding
        // below still runs for this call.
        ServerDataMgr.Instance.OnItemChanged -= OnItemChangedEvent;

        // Changes to gold are passed on with delta and new balance as Delta and Balance.
        if (itemInfo.ID == (int)ItemBaseType.Gold)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("Delta", variable);
            data.Add("Balance", count);
            ThirdSDKMgr.Instance.OnCoinsBalanceChanged(data);
        }
    }
    #endregion
}
