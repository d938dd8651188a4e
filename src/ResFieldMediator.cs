/*
 * Handles notifications for city resource fields: it keeps ResFieldProxy's field data in sync,
 * sends harvest requests, applies boost items and runs a repeating timer that advances resources.
 * A data update restarts the timer, and res_field_close_timer stops it. The boost path either uses
 * an owned item or, after the player confirms, buys one through ShopProxy and uses it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Interfaces;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
public class ResFieldMediator : BaseMediator<ResFieldMediator, MonoBehaviour>
{
    /// <summary>
    /// The same value is passed to ScheduleUpdate as the interval and to ResInc as the increment,
    /// which keeps the two in step.
    /// </summary>
    public const int DELTA_TIME = 1;
    /// <summary>
    /// Stays -1 until the first timer starts. After that it holds the id that HandleCloseTimer and
    /// the next update close.
    /// </summary>
    private int m_timerID = -1;

    public ResFieldMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>
        {
            "update_res_field_data",
            "add_modify_res_field_data",
            "remove_res_field_data",
            "res_field_harvest_state"
            , "res_field_close_timer"
            , "zengyi"
            , "shouji"
        };
        return notifications;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "update_res_field_data":
                notification.Receive(HandleUpdateResFieldData);
                break;
            case "add_modify_res_field_data":
                notification.Receive<CityEntityVO>(HandleAddModifyResFieldData);
                break;
            case "remove_res_field_data":
                notification.Receive<CityEntityVO>(HandleRemoveResFieldData);
                break;
            case "res_field_harvest_state":
                notification.Receive<CityEntityVO>(HandleResFieldHarvestState);
                break;
            case "zengyi":
                notification.Receive<CityEntityVO>(HandleWBZengYi);
                break;
            case "shouji":
                notification.Receive<CityEntityVO>(HandleWBShouJi);
                break;
            case "res_field_close_timer":
                notification.Receive(HandleCloseTimer);
                break;
            default:
                break;
        }
    }

    void HandleUpdateResFieldData()
    {
        BaseProxy<ResFieldProxy>.Instance.ParseArgs();
        BaseProxy<ResFieldProxy>.Instance.UpdateResFieldData();

        // Closing the previous timer before scheduling a new one leaves a single repeating timer
        // after repeated updates.
        Singleton<TimeMgr>.Instance.Close(m_timerID);
        StartResIncTimer();
    }

    void HandleAddModifyResFieldData(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        // Entities of other types are ignored.
        if (!CityMgr.IsResField(vo.Type))
        {
            return;
        }
        BaseProxy<ResFieldProxy>.Instance.AddModifyResInfo(vo);
    }

    void HandleRemoveResFieldData(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        if (!CityMgr.IsResField(vo.Type))
        {
            return;
        }
        BaseProxy<ResFieldProxy>.Instance.RemoveResInfo(vo);
    }

    void HandleResFieldHarvestState(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }
        // SendResGainReq takes a list, so a single field is wrapped as a one-element list.
        List<int> serIDs = new List<int>();
        serIDs.Add(vo.ServerID);
        BaseProxy<ResFieldProxy>.Instance.SendResGainReq(serIDs);
    }
    void HandleWBZengYi(CityEntityVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }

        // Nothing happens for an entity that already has a buff.
        if (EntityBuffMgr.Instance().IsEntityExistBuffByID(vo.ServerID))
        {
            return;
        }

        int itemCount = BaseProxy<ResFieldProxy>.Instance.GetResBuffItemCountByBuildType(vo.BuildData.ID);
        // A value of -1 marks a build ID with no configured buff item.
        if (itemCount == -1)
        {
            Debuger.LogError("FunctionMediator No Find Correct item count!");
            return;
        }
        // SendUseBuffReq takes no arguments, so the target building's ServerID and type are stored
        // on the proxy first.
        BaseProxy<ResFieldProxy>.Instance.BuildID = vo.ServerID;
        BaseProxy<ResFieldProxy>.Instance.ResBuildType = vo.Type;
        // If the player owns at least one buff item, it is used directly. With none, the player is
        // offered a purchase.
        if (itemCount>0)
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_RESOURCE_BOOST, null);
            BaseProxy<ResFieldProxy>.Instance.SendUseBuffReq();
        }
        else
        {
            int itemID = BaseProxy<ResFieldProxy>.Instance.GetResBuffItemIDByBuildType(vo.BuildData.ID);
            ItemPB itemData = TableDataMgr.GetTable<ItemTable>().GetData(itemID);
            if (itemData == null || itemData.ShopID == 0)
            {
                Debuger.LogError("ResFieldMediator HandleWBZengYi() itemData is null or shopID is 0!" + itemID);
                return;
            }

            // The shop row gives the cost, NeedItem.Count units of NeedItem.ItemID, which the
            // confirm box shows with the buff item's name.
            ShopPB shopPB = TableDataMgr.GetTable<ShopTable>().GetData(itemData.ShopID);
            int needItemID = shopPB.NeedItem.ItemID;
            int needItemCount = shopPB.NeedItem.Count;
            ItemPB needItemData = TableDataMgr.GetTable<ItemTable>().GetData(needItemID);
            if (needItemData == null)
            {
                Debuger.LogError("ResFieldMediator HandleWBZengYi() needItemData is null!");
                return;
            }

            Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("AddPropByGold", false, false), needItemCount, UIUtil.XLAT(needItemData.Name, false, false), UIUtil.XLAT(itemData.Name, false, false)), MsgBoxType.MB_OkCancel, string.Empty, string.Empty).OnConfirm(delegate ()
            {
                if (itemData != null && itemData.ShopID != 0)
                {
                    // On confirm, one unit of the shop entry (item_id is the ShopID) is bought and
                    // used on this building through ShopProxy.
                    ItemsField itemFiled = new ItemsField();
                    itemFiled.item_id = itemData.ShopID;
                    itemFiled.count = 1;
                    ShopProxy shopProxy = AppFacade.Instance.RetrieveProxy(ShopProxy.NAME) as ShopProxy;
                    shopProxy.SendBuyUseBuffReq(vo.ServerID, 1, itemFiled);
                }
                else
                {
                    Debuger.LogError("ResFieldMediator HandleWBZengYi() itemID No Find ShopID or ShopID is 0! " + itemID);
                }
            });
        }
        

    }
    void HandleWBShouJi(CityEntityVO vo)
    {
        Debuger.Log("收获按钮点击");
        // A null vo is only logged here, and HandleResFieldHarvestState then returns on it.
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
        }

        HandleResFieldHarvestState(vo);
    }

    void HandleCloseTimer()
    {
        Singleton<TimeMgr>.Instance.Close(m_timerID);
    }

    void StartResIncTimer()
    {
        TimeCallBack callback = TimerCallback;
        m_timerID = Singleton<TimeMgr>.Instance.ScheduleUpdate(callback, DELTA_TIME, true);
    }

    /// <summary>
    /// Called by TimeMgr on each DELTA_TIME tick until HandleCloseTimer or the next data update
    /// closes the timer.
    /// </summary>
    void TimerCallback()
    {
        BaseProxy<ResFieldProxy>.Instance.ResInc(DELTA_TIME);
    }
}
