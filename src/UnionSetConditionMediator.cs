/*
 * Runs the popup for the union's join requirements: city level, power, and whether applications
 * are checked. Opening requests the current requirement before pushing the popup, and
 * RefreshSetConditionPopup fills the view only while it is open. Save validates the values and
 * sends the change; OnSaveBtnResp then shows a toast and closes the popup.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class UnionSetConditionMediator : BaseMediator<UnionSetConditionMediator, UnionSetConditionPopup>
{
    private bool isCityNum = false;
    private bool isPowerNum = false;

    public UnionSetConditionMediator() : base(null)
    {

    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<int, int,int>("bg/saveBtn", OnSaveBtn);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<int, int, int>("bg/saveBtn", OnSaveBtn);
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

        notifications.Add("show_union_setcondition_popup");

        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_setcondition_popup":
                notification.Receive(OpenWindow);
                break;
        }
    }
    private void OpenWindow()
    {
        // Sent before the view may exist, so the values only show if the popup is open when
        // RefreshSetConditionPopup is called.
        BaseProxy<UnionProxy>.Instance.SendCurRequirementReq();
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionSetConditionPopup>("Prefabs/UI/Panel/Union/UnionSetConditionPopup", UIMgr.Layer.UI);
            AddEvent();
        }
       
    }
    public void OnSaveBtnResp()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ModifyUnionSettingsSuccess"));
        ActiveClose();
    }
    public void RefreshSetConditionPopup(int cityLevel,int power,bool check_apply)
    {
        if (View)
        {
            View.SetView(cityLevel, power,check_apply);
        }

    }
    private void OnSaveBtn(int levelCity,int power,int check_apply)
    {
        // A city level above 30 or a negative power is dropped without a message; lower levels and
        // any non-negative power pass.
        if (levelCity > 30 || power  < 0)
        {
            return;
        }
        // The view's int flag is inverted into the request's bool: 0 sends true and any other
        // value sends false. Example: check_apply of 1 sends false.
        if (check_apply == 0)
        {
            BaseProxy<UnionProxy>.Instance.SendConditionModifyReq(levelCity, power, true);
        }
        else
        {
            BaseProxy<UnionProxy>.Instance.SendConditionModifyReq(levelCity, power, false);
        }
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
