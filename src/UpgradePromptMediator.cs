/*
 * Opens the level-up popup when "player_yograde_mag_popup" arrives with a level. The window is
 * created on first use and filled through UpdateView. The mediator listens for the window's
 * PreClose and confirm events, and the confirm event closes the window. PreClose removes both
 * listeners and clears View, so the next level shows in a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class UpgradePromptMediator : BaseMediator<UpgradePromptMediator, UpgradePromptWindow>
{
    public UpgradePromptMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            "player_yograde_mag_popup"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "player_yograde_mag_popup":
                notification.Receive<int>(OpenWnd);
                break;
        }
    }


    /// <summary>
    /// A popup that is already open is reused and redrawn with the new level.
    /// </summary>
    private void OpenWnd(int level)
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UpgradePromptWindow>("Prefabs/UI/Panel/LordDetail/UpgradePrompt Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            View.UpdateView(level);
        }
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener(UpgradePromptWindow.confirmBtn, OnConfirmBtn);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(UpgradePromptWindow.confirmBtn, OnConfirmBtn);
        }
    }
    private void OnPreClose()
    {
        RemoveEvent();
        // Clearing View makes OpenWnd push a new window for the next level in the chain.
        View = null;
    }

    private void OnConfirmBtn()
    {
        if (View != null)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
