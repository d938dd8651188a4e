/*
 * Runs the confirm popup for leaving the union. OK sends the quit request, and OnOkBtnResp then
 * closes the popup, clears the union data and asks for the main window. Cancel only closes the
 * popup, and PreClose unhooks the listeners and drops View.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class UnionQuitMediator : BaseMediator<UnionQuitMediator, UnionQuitPopup>
{
    public UnionQuitMediator() : base(null)
    {

    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("mainBg/okBtn", OnOkBtn);
            View.AddListener("mainBg/cancelBtn", OnCancelBtn);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("mainBg/okBtn", OnOkBtn);
            View.RemoveListener("mainBg/cancelBtn", OnCancelBtn);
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

        notifications.Add("show_union_quit_popup");

        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_quit_popup":
                notification.Receive(OpenUnionQuitPopup);
                break;
        }
    }
    private void OpenUnionQuitPopup()
    {
        // Pushes the popup only if it is not already open; a repeat notification does nothing.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionQuitPopup>("Prefabs/UI/Panel/Union/UnionQuitPopup", UIMgr.Layer.UI);
            AddEvent();
        }
    }
    public void OnOkBtnResp()
    {
        ActiveColse();
        Singleton<UnionDataMgr>.Instance.ClearData();
        AppFacade.Instance.SendNotification("ShowMainWindow");
    }
    private void OnOkBtn()
    {
        // Closes nothing itself, so the popup stays open until OnOkBtnResp runs.
        BaseProxy<UnionProxy>.Instance.SendQuitUnionReq();
    }
    private void OnCancelBtn()
    {
        ActiveColse();
    }
    /// <summary>
    /// With no view, this does nothing.
    /// </summary>
    private void ActiveColse()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
