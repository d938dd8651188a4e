/*
 * Connects talent notifications to the lord talent window. Opening requests initialise talent data
 * and send OPEN_UI. The window itself is only pushed once update_lord_talent_server_data arrives,
 * which follows the proxy's talent list reply. Button notifications are forwarded to
 * LordTalentProxy as requests, and the proxy's replies refresh the window if it is open. The View
 * reference is the shared state: it is created lazily, checked before every use and cleared when
 * the window raises PreClose.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

class LordTalentMediator : BaseMediator<LordTalentMediator,LordTalentWindow>
{
    /// <summary>
    /// Id received with show_initiative_skill_detail, held until the talent data update arrives and
    /// then passed to ShowInitiativeSkillDetail.
    /// </summary>
    private int talentID;

    /// <summary>
    /// No view exists at construction; HandleUpdateLordTalentServerData creates one on the first
    /// data update.
    /// </summary>
    public LordTalentMediator() : base(null)
    {

    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose",OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose",OnPreClose);
        }
    }

    /// <summary>
    /// Unsubscribes and drops the reference, so the next data update pushes a fresh panel instead
    /// of touching the closing one.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> noties = new List<string>();
        noties.Add("show_lord_talent_window");
        noties.Add("click_lord_talent_reset_button");
        noties.Add("active_lord_talent_group");
        noties.Add("active_lord_talent_resp");
        noties.Add("update_lord_talent_server_data");
        noties.Add("study_lord_talent_result");
        noties.Add("show_initiative_skill_detail");
        return noties;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_lord_talent_window":
                notification.Receive(HandleShowLordTalentWindow);
                break;
            case "click_lord_talent_reset_button":
                notification.Receive(HandleClickLordTalentResetButton);
                break;
            case "active_lord_talent_group":
                notification.Receive(HandleActiveLordTalentGroup);
                break;
            case "active_lord_talent_resp":
                notification.Receive(HandleActiveLordTalentResp);
                break;
            case "update_lord_talent_server_data":
                notification.Receive(HandleUpdateLordTalentServerData);
                break;
            case "study_lord_talent_result":
                notification.Receive(HandleStudyLordTalentResult);
                break;
            case "show_initiative_skill_detail":
                // The only notification here that carries a payload, the talent id, so it uses the
                // typed Receive.
                notification.Receive<int>(HandleShowInitiativeSkillDetail);
                break;
        }
    }

    private void HandleShowLordTalentWindow()
    {
        // No list request is sent here, so the panel appears only when a talent list reply arrives
        // from elsewhere.
        Singleton<LordTalentDataCenter>.Instance.InitTalentData();
        AppFacade.Instance.SendNotification("OPEN_UI",301);
    }

    private void HandleShowInitiativeSkillDetail(int id)
    {
        talentID = id;
        // The flag is set before the query so that the later update handler knows to open the
        // detail view for talentID.
        Singleton<LordTalentDataCenter>.Instance.isInitiativeSkillShow = true;
        Singleton<LordTalentDataCenter>.Instance.InitTalentData();
        BaseProxy<LordTalentProxy>.Instance.SendQueryTalentListReq();
        AppFacade.Instance.SendNotification("OPEN_UI",301);
    }


    private void HandleUpdateLordTalentServerData()
    {
        // First data update after opening or after PreClose: push the panel and subscribe to its
        // close event.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LordTalentWindow>("Prefabs/UI/Panel/LordTalent/LordTalent Panel",UIMgr.Layer.UI);
            AddEvent();
        }
        // Checked again in case pushing produced no view.
        if (View)
        {
            View.InitWindow();
            if (Singleton<LordTalentDataCenter>.Instance.isInitiativeSkillShow)
            {
                View.ShowInitiativeSkillDetail(talentID);
                // Cleared after one use so that later refreshes, for example after a study or
                // reset, do not reopen the detail.
                Singleton<LordTalentDataCenter>.Instance.isInitiativeSkillShow = false;
            }

        }
    }

    private void HandleClickLordTalentResetButton()
    {
        // The proxy reads the group to reset from LordTalentDataCenter.curGroupID, not from this
        // notification.
        BaseProxy<LordTalentProxy>.Instance.SendTalentResetReq();
    }

    private void HandleActiveLordTalentGroup()
    {
        BaseProxy<LordTalentProxy>.Instance.SendTalentActivateReq();
    }

    private void HandleActiveLordTalentResp()
    {
        // Replies that arrive while the window is closed are ignored here; the proxy has already
        // updated the data center.
        if (View)
        {
            View.UpdateActiveGroup();
        }
    }

    private void HandleStudyLordTalentResult()
    {
        if (View)
        {
            View.UpdateRemainPoint();
        }
    }
}
