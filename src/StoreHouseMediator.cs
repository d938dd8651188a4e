/*
 * Connects the storehouse window to inventory and equip notifications. The window loads
 * asynchronously and View is set in the load callback, so the highlight, bag and equip-change
 * handlers do nothing until it exists. Inventory pushes refresh the window's data, while wear and
 * take-off replies only refresh its equip icons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class StoreHouseMediator : BaseMediator<StoreHouseMediator, StoreHouseMainWindow>
{
    public StoreHouseMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> l = new List<string>();
        l.Add("OPEN_STOREHOUSE_WINDOW");
        l.Add("UPDATE_STOREHOUSE_HIGHLIGHTS");
        l.Add("EQUIPS_BAG_PUSH_UPDATED");
        l.Add("WEAR_EQUIP_RESP");
        l.Add("TAKE_OFF_EQUIP_RESP");
        return l;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OPEN_STOREHOUSE_WINDOW":
                notification.Receive(HandleOpenStorehouseWnd);
                break;
            case "UPDATE_STOREHOUSE_HIGHLIGHTS":
                notification.Receive<StorageBlockView>(HandleUpdateHighligths);
                break;
            case "EQUIPS_BAG_PUSH_UPDATED":
                notification.Receive<WIN_TYPE>(HandleEquipsBagPushUpdated);
                break;
            case "WEAR_EQUIP_RESP":
                notification.Receive(HandleWearEquipResp);
                break;
            case "TAKE_OFF_EQUIP_RESP":
                notification.Receive(HandleTakeOffEquipResp);
                break;
        }
    }

    void HandleOpenStorehouseWnd()
    {
        UIMgr.Instance.PushUIAsync<StoreHouseMainWindow>("Prefabs/UI/Panel/Equipment/StoreHouseMain Panel", (a) =>
        {
            View = a;
        }, UIMgr.Layer.UI);
    }

    void HandleUpdateHighligths(StorageBlockView sbv)
    {
        // A null block view is ignored before the window is checked.
        if (sbv == null)
        {
            return;
        }
        if (View)
        {
            View.UpdateHighlights(sbv);
        }
    }

    void HandleEquipsBagPushUpdated(WIN_TYPE winType)
    {
        // Only INVENTORY pushes refresh this window; EQUIPPING pushes, such as those from
        // collecting a forged equip, are handled by EquipWindowMediator.
        if (View && winType == WIN_TYPE.INVENTORY)
        {
            View.RefreshData(winType);
        }
    }

    void HandleWearEquipResp()
    {
        // Wear and take-off both end in the same icon refresh, which EquipProxy triggers after it
        // has updated the active equips.
        if (View)
        {
            View.UpdateEquipIcon();
        }
    }

    void HandleTakeOffEquipResp()
    {
        if (View)
        {
            View.UpdateEquipIcon();
        }
    }

    void HandleActiveEquipsUpdated()
    {
        if (View)
        {
            View.RefreshData(WIN_TYPE.EQUIPPING);
        }
    }
}
