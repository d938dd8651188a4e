/*
 * Shows the union permission table and switches it between viewing and editing. Opening clears the
 * data center's pending entries, requests the permission list and sets the modify button from the
 * viewer's permission; the list response then fills the data center and refreshes the view. The
 * static modificationOrAffirm flips on each modify-button click: the first click enters edit mode
 * and the second sends the changes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using PureMVC.Interfaces;

public class UnionPermisssionMeditor : BaseMediator<UnionPermisssionMeditor, UnionPermissionWindow>
{
    /// <summary>
    /// True while editing. Because it is static, OnPreClose resets it so a new window starts out of
    /// edit mode.
    /// </summary>
    public static bool modificationOrAffirm = false;

    public UnionPermisssionMeditor() : base(null)
    {

    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
        notifications.Add("shoe_union_permisssion_wnd");
        notifications.Add("union_permisssionresp");
        notifications.Add("repatr_permisssion_resp");
        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "shoe_union_permisssion_wnd":
                notification.Receive(ShowUnionPermisssionWnd);
                break;
            case "union_permisssionresp":
                notification.Receive<PermissionDistributeResp>(OnPermisssionResp);
                break;
            case "repatr_permisssion_resp":
                notification.Receive(OnPermissionModifyResp);
                break;
        }
    }
    private void ShowUnionPermisssionWnd()
    {
        // Cleared before the window is pushed, so entries from an earlier session are not carried
        // into this one.
        Singleton<UnionPermisssionDataCenter>.Instance.ClesrReq();
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionPermissionWindow>("Prefabs/UI/Panel/Union/UnionPermission Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            
            BaseProxy<UnionProxy>.Instance.SendUnionPermisssionReq();
            JudjeIsPermission();
        }
    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("modification_titles", ModificationPermisssion);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("modification_titles", ModificationPermisssion);
        }
    }
    private void OnPreClose()
    {
        Singleton<UnionPermisssionDataCenter>.Instance.ClesrReq();
        modificationOrAffirm = false;
        RemoveEvent();
        View = null;
    }
    private void ModificationPermisssion()
    {
        // The view receives the flag's value before it is flipped.
        View.UpdateModificationView(modificationOrAffirm);
        // Second click: leaves edit mode and sends the modification request.
        if (modificationOrAffirm)
        {
            modificationOrAffirm = false;

            BaseProxy<UnionProxy>.Instance.SendPermissionModifyReq();
        }
        else
        {
            modificationOrAffirm = true;
        }
    }
    private void OnPermisssionResp(PermissionDistributeResp resp)
    {
        if (resp == null)
        {
            return;
        }
        if (View)
        {
            Singleton<UnionPermisssionDataCenter>.Instance.InitiDic(resp);
            // The row count passed is the number of permission table entries whose state is 1.
            View.Refresh(TableDataMgr.GetTable<PermissionTable>().GetDataByState(1).Count);
        }
    }
    private void OnPermissionModifyResp()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("SuccessfullyChanged"));
            // Closing goes through the view's own back-button handler.
            View.OnBackBtnClick();
        }
    }
    /// <summary>
    /// Without permission 125, the modify button is grayed; otherwise the view is set with true.
    /// </summary>
    private void JudjeIsPermission()
    {
        if (!Singleton<UnionMemberDataCenter>.Instance.CheckPerms(125))
        {
            View.GrayModificationBtn();
        }
        else
        {
            View.UpdateModificationView(true);
        }
    }
}
