/*
 * Connects the initiative skill notifications to the skill window. A show request only sends the
 * list request to the server. The window is created when "update_initiative_skill_list_info"
 * arrives, and InitWindow then rebuilds it. Item clicks and close requests are passed on only
 * while a window exists. When the window is about to close, View is cleared, so the next update
 * creates a new window.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

internal class InitiativeSkillMediator : BaseMediator<InitiativeSkillMediator,InitiativeSkillWindow>
{
    public InitiativeSkillMediator() : base(null)
	{     
	}

    private void AddEvent()
    {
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

    /// <summary>
    /// Clearing View makes HandleUpdateInitiativeSkillListInfo push a fresh window the next time
    /// the list is updated.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "show_initiative_skill_window",
            "update_initiative_skill_list_info",
            "close_initiative_skill_window",
            "on_initiative_item_click"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_initiative_skill_window":
                notification.Receive(HandleShowInitiativeSkillWindow);
                break;

            case "update_initiative_skill_list_info":
                notification.Receive(HandleUpdateInitiativeSkillListInfo);
                break;

            case "close_initiative_skill_window":
                notification.Receive(HandleCloseInitiativeSkillWindow);
                break;

            case "on_initiative_item_click":
                notification.Receive<int, ClickableSkillPB, InitiativeSkillState>(HandleOnInitiativeItemClick);
                break;
        }
    }

    private void HandleShowInitiativeSkillWindow()
    {
        // Only the request is sent here. The window opens when the list update notification
        // arrives.
        BaseProxy<LordTalentProxy>.Instance.SendEnableActiveSkillLstReq();
    }

    private void HandleUpdateInitiativeSkillListInfo()
    {
        // The window is created on the first list update and reused after that, so a repeated
        // update only refreshes the existing window.
        if (View == null)
        {
            View =
                Singleton<UIMgr>.Instance.PushUI<InitiativeSkillWindow>("Prefabs/UI/Panel/LordTalent/InitiativeSkill Panel",
                    UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            View.InitWindow();
        }
    }

    private void HandleOnInitiativeItemClick(int index, ClickableSkillPB data, InitiativeSkillState state)
    {
        if (View)
        {
            // Sent by an item's OnItemClick, including the automatic click from item 0 while the
            // list is being built.
            View.OnInitiativeItemClick(index, data, state);
        }
    }

    private void HandleCloseInitiativeSkillWindow()
    {
        if (View)
        {
            View.CloseWindow();
        }
    }
}
