/*
 * Runs the popup for renaming the union's normal-grade titles. Opening fills the view with the
 * current titles from UnionDataMgr. OK trims every entry and sends the whole list as one rename
 * request, and OnOkBtnResp then shows a toast and closes the popup.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class UnionSetAppellationMediator : BaseMediator<UnionSetAppellationMediator, UnionSetAppellationPopup>
{
    public UnionSetAppellationMediator() : base(null)
    {

    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<List<AttrKVString>>("bgSprite/okBtn", OnOkBtn);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<List<AttrKVString>>("bgSprite/okBtn", OnOkBtn);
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

        notifications.Add("show_union_setappellation_popup");

        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_setappellation_popup":
                notification.Receive(OpenWindow);
                break;
        }
    }
    private void OpenWindow()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionSetAppellationPopup>("Prefabs/UI/Panel/Union/UnionSetAppellationPopup", UIMgr.Layer.UI);
            AddEvent();
        }
        // SetView runs on every open, so the current titles are reloaded even when the popup is
        // reused.
        if (View)
        {
            View.SetView(Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall);
        }
    }
    public void OnOkBtnResp()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ModifyTitleSuccess"));
        ActiveClose();
    }
    private void OnOkBtn(List<AttrKVString> stringList)
    {
        List<AttrKVString> list = new List<AttrKVString>();
        for (int i = 0; i < stringList.Count; i++)
        {
            // Trimming writes back into the entries the view passed in, so those same objects now
            // hold the trimmed strings.
            stringList[i].str = stringList[i].str.Trim();
        }
        // The request gets a new list holding the same entries, sent as trimmed even when a title
        // becomes empty.
        list.AddRange(stringList);
        BaseProxy<UnionProxy>.Instance.SendModifyNormalGradeNameReq(list);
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
