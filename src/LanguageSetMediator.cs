/*
 * Opens the language settings window on SHOW_LANGUAGE_SET_WND and refreshes it on
 * UPDATE_LANGUAGE_VIEW. While a panel is open, its close and translation buttons are routed here;
 * PreClose removes those listeners and clears View. The translation button flips
 * systemSetInfo.is_translation, broadcasts UPDATE_LANGUAGE_TRANSLATE_ITEM through GlobalEventMgr
 * and then refreshes the window.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC;
using SoltaTo.PB.Proto;
using UnityEngine;


public class LanguageSetMediator : BaseMediator<LanguageSetMediator, LanguageSetWindow>
{
    public LanguageSetMediator() : base(null)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifys = new List<string>();
        notifys.Add(SetNotifyPublic.SHOW_LANGUAGE_SET_WND);
        notifys.Add(SetNotifyPublic.UPDATE_LANGUAGE_VIEW);

        return notifys;

    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case SetNotifyPublic.SHOW_LANGUAGE_SET_WND:
                Notification.Receive(OpenWnd);
                break;
            case SetNotifyPublic.UPDATE_LANGUAGE_VIEW:
                // Runs UpdateView, which does nothing when no panel is open.
                Notification.Receive(UpdateView);
                break;
        }
    }


    private void OpenWnd()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LanguageSetWindow>("Prefabs/UI/Panel/Set/LanguageSet Panel");
            AddEvent();
        }
    }
    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("LanguageSetWindow is null!!");
            return;
        }

        View.AddListener(UIBase.PreClose, OnPreClose);
        View.AddListener(LanguageSetWindow.CLOSE_WND, CloseWnd);
        View.AddListener(LanguageSetWindow.AUTOMATIC_TRANSLATION, OnAutomaticTranslationBtn);
    }
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("LanguageSetWindow is null!!");
            return;
        }

        View.RemoveListener(UIBase.PreClose, OnPreClose);
        View.RemoveListener(LanguageSetWindow.CLOSE_WND, CloseWnd);
        View.RemoveListener(LanguageSetWindow.AUTOMATIC_TRANSLATION, OnAutomaticTranslationBtn);
    }

    private void CloseWnd()
    {
        Singleton<UIMgr>.Instance.PopUI(View);
    }

    private void OnAutomaticTranslationBtn()
    {
        // Toggles between 0 and 1: 0 gives (0+1)%2 = 1 and 1 gives (1+1)%2 = 0; a stored 2 would
        // become 1.
        SetDataMgr.Instance.systemSetInfo.is_translation = (SetDataMgr.Instance.systemSetInfo.is_translation + 1) % 2;
        // The shared setting is changed before the broadcast, so receivers read the new value.
        Singleton<GlobalEventMgr>.Instance.Broadcast(SetNotifyPublic.UPDATE_LANGUAGE_TRANSLATE_ITEM);
        // The data change and broadcast still happen when no window is open; only the view refresh
        // is skipped.
        if (View)
        {
            View.UpdateTranslation();
        }
    }


    private void UpdateView()
    {
        if (View)
        {
            View.UpdateView();
        }
    }
}
