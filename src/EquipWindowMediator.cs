/*
 * Connects the equipment window to equip notifications. Opening the window loads its prefab
 * asynchronously and sets View only in the load callback, so the other handlers ignore updates
 * until the window exists. Active-equip changes and EQUIPPING bag pushes redraw the equip list,
 * while list replies call UpdateView with the part type the proxy sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class EquipWindowMediator : BaseMediator<EquipWindowMediator, EquipWindow>
{
    public EquipWindowMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> l = new List<string>();
        l.Add("OPEN_EQUIP_WINDOW");
        l.Add("UPDATE_EQUIP_LIST_RESP");
        l.Add("EQUIPS_BAG_PUSH_UPDATED");
        l.Add("UPDATE_LORD_ACTIVE_EQUIP_LIST");
        return l;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OPEN_EQUIP_WINDOW":
                notification.Receive<int>(HandleOpenEquipWindow);
                break;
            case "UPDATE_EQUIP_LIST_RESP":
                notification.Receive<int>(HandleUpdateEquipList);
                break;
            case "UPDATE_LORD_ACTIVE_EQUIP_LIST":
                notification.Receive(HandleUpdateActiveEquips);
                break;
            case "EQUIPS_BAG_PUSH_UPDATED":
                notification.Receive<WIN_TYPE>(HandleEquipsBagPushUpdated);
                break;
        }
    }

    private EquipWindow GetView()
    {
        if (null != View)
        {
            return View;
        }
        return null;
    }

    private void HandleOpenEquipWindow(int type)
    {
        // The type arrives with OPEN_EQUIP_WINDOW and is applied once the prefab has loaded.
        UIMgr.Instance.PushUIAsync<EquipWindow>("Prefabs/UI/Panel/Equipment/EquipWindow Panel", (a) =>
        {
            View = a;
            View.UpdateView(type);
        }, UIMgr.Layer.UI);
    }

    private void HandleUpdateActiveEquips()
    {
        if (View)
        {
            View.UpdateEquipList();
        }
    }

    private void HandleUpdateEquipList(int type)
    {
        // A list reply calls UpdateView with the part type, unlike the active-equip handler, which
        // calls UpdateEquipList.
        var wnd = GetView();
        if(null != wnd)
        {
            wnd.UpdateView(type);
        }
        
    }

    private void HandleWearEquip(int id)
    {
        if (View)
        {
            View.WearEquip(id);
        }
    }

    private void HandleEquipsBagPushUpdated(WIN_TYPE winType)
    {
        // Only EQUIPPING pushes concern this window; INVENTORY pushes are handled by
        // StoreHouseMediator.
        if (winType == WIN_TYPE.EQUIPPING && View)
        {
            View.UpdateEquipList();
        }
    }
}
