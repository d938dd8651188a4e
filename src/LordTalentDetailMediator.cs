/*
 * Connects the talent detail window to the notification system. A show notification creates the
 * window if none is open, subscribes to its events and fills it for the given talent id. The
 * window's study clicks go to the talent proxy as a request, and the study result notification
 * makes the open window refresh.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

class LordTalentDetailMediator : BaseMediator<LordTalentDetailMediator, LordTalentDetailWindow>
{
    public LordTalentDetailMediator()
        : base(null) { }

    /// <summary>
    /// Subscribes to the window's close and study events; paired with RemoveEvent so each window
    /// instance is listened to once.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(LordTalentDetailWindow.PreClose, OnPreClose);

            View.AddListener<int, int>(LordTalentDetailWindow.studyTalent, OnStudyTalentClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(LordTalentDetailWindow.PreClose, OnPreClose);

            View.RemoveListener<int, int>(LordTalentDetailWindow.studyTalent, OnStudyTalentClick);
        }
    }

    /// <summary>
    /// Dropping View after unsubscribing makes the next show notification push a new window rather
    /// than reuse a closed one.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        var list = new List<string>();
        list.Add(LordTalentProxy.show_lord_talent_detail_window);
        list.Add(LordTalentProxy.study_lord_talent_result);

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case LordTalentProxy.show_lord_talent_detail_window:
                notification.Receive<int>(HandleShowLordTalentDetailWindow);
                break;
            case LordTalentProxy.study_lord_talent_result:
                notification.Receive(HandleStudyLordTalentResult);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// An already open window is reused, so a second show request only reloads it with the new id.
    /// </summary>
    private void HandleShowLordTalentDetailWindow(int id)
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LordTalentDetailWindow>("Prefabs/UI/Panel/LordTalent/LordTalentDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.InitWindow(id);
        }
    }

    /// <summary>
    /// The window supplies the target level, which may be several levels above the current one.
    /// </summary>
    private void OnStudyTalentClick(int id, int level)
    {
        BaseProxy<LordTalentProxy>.Instance.SendTalentStudyReq(id, level);
    }

    private void HandleStudyLordTalentResult()
    {
        if (View)
        {
            View.UpdateStudyTalentResult();
        }
    }
}
