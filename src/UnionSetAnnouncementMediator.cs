/*
 * Runs the popup for editing the union announcement. Save trims the text, silently drops it when
 * it is empty or longer than 300 characters, and otherwise sends an announcement attribute change.
 * OnSaveBtnResp then shows a toast and pops the popup.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class UnionSetAnnouncementMediator : BaseMediator<UnionSetAnnouncementMediator, UnionSetAnnouncementPopup>
{
    private bool _isAnnouncement;

    public UnionSetAnnouncementMediator() : base(null)
    {
       
    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<string>("secondBgSprite/saveButton", OnSaveBtn);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<string>("secondBgSprite/saveButton", OnSaveBtn);
        }
    }
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add("show_union_setannouncement_popup");

        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_setannouncement_popup":
                notification.Receive(OpenUnionSetAnnouncementPopup);
                break;
        }
    }
    private void OpenUnionSetAnnouncementPopup()
    {
        // Pushes the popup and hooks its listeners only when none is open.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionSetAnnouncementPopup>("Prefabs/UI/Panel/Union/UnionSetAnnouncementPopup", UIMgr.Layer.UI);
            AddEvent();
        }
    }
    public void OnSaveBtnResp()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AmendmentUnionNoticeSuccess"));
        ActiveClose();
    }
    private void OnSaveBtn(string  newAnnouncement)
    {
        // Length is checked after trimming, so surrounding spaces do not count toward the 300
        // limit. Example: 298 characters plus two trailing spaces trim to 298 and pass.
        string str = newAnnouncement.Trim();
        if (str == String.Empty || str.Length > 300)
        {
            return;
        }

        BaseProxy<UnionProxy>.Instance.SendUnionAttrModifyReq(UnionAttrType.ANNOUNCEMENT, str);
    }
    /// <summary>
    /// With no open view, an error is logged instead of popping.
    /// </summary>
    private void ActiveClose()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        else
        {
            Debuger.LogError("view not exist??");
        }
    }
}
