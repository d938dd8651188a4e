/*
 * Mediates the VIP shop window: SHOW_VIPSHOP_WND opens it, and it then fills either the point shop
 * or the time-limited shop. It keeps the latest global buff whose config type is 14 and passes it
 * to the time shop and its timer. The window reference lasts from opening until the view's
 * PreClose broadcast. After that, updates are ignored until the window is pushed again.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Table;

// VIP商店中介者
public class VIPShopMediator : BaseMediator<VIPShopMediator, VIPShopWindow>
{
    /// <summary>
    /// Last accepted buff; it stays null until a globalBuffChange with config type 14 arrives, and
    /// is handed to the time shop as is.
    /// </summary>
    private GlobalBuff buff;

    #region BaseMediator重载函数
    public VIPShopMediator()
        : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add(UIStringDefine.SHOW_VIPSHOP_WND);
        lst.Add(UIStringDefine.update_vip_data);
        lst.Add(UIStringDefine.update_vip_time_shop);
        lst.Add(UIStringDefine.globalBuffChange);
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case UIStringDefine.SHOW_VIPSHOP_WND: notification.Receive<VIPShopType>(HandleOpenVIPShopWindow); break;
            case UIStringDefine.update_vip_data: notification.Receive(HandleUpdateVipPointShop); break;
            case UIStringDefine.update_vip_time_shop: notification.Receive(HandleUpdateVipTimeShop); break;
            case UIStringDefine.globalBuffChange: notification.Receive<int>(HandleVipBuffChange); break;
            default:
                break;
        }
    }
    #endregion

    #region 处理函数
    void HandleOpenVIPShopWindow(VIPShopType type)
    {
        // The window is pushed and its listener added only when no View exists; a later request
        // reuses the open one.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<VIPShopWindow>("Prefabs/UI/Panel/Vip/VIPShopPanel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (type == VIPShopType.PointShop && View)
        {
            View.InitVipPointShop();
        }
        else if (type == VIPShopType.TimeShop)
        {
            // The time shop gets the stored buff, which is still null if no matching buff change
            // has been seen.
            View.InitVipTimeShop(buff);
        }
    }

    /// <summary>
    /// VIP时效礼包购买成功
    /// </summary>
    /// <param name="id"></param>
    void HandleVipBuffChange(int id)
    {
        GlobalBuff globalBuff = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuff(id);
        if (globalBuff == null) return;
        // Buffs of any other config type are ignored and leave the stored buff unchanged.
        if (globalBuff.cfgTable.Type == 14)
        {
            buff = globalBuff;
            if (View)
            {
                View.SetTimer(globalBuff);
            }
        }
    }

    void HandleUpdateVipPointShop()
    {
        if (View)
        {
            View.InitVipPointShop();
        }
    }

    void HandleUpdateVipTimeShop()
    {
        if (View)
        {
            View.InitVipTimeShop(buff);
        }
    }
    #endregion

    #region 添加侦听

    void AddEvent()
    {
        if (View)
        {
            View.AddListener(UIStringDefine.PreClose, OnPreClose);
        }
    }

    void OnPreClose()
    {
        // RemoveEvent needs View to be set, so the reference is cleared only afterwards.
        RemoveEvent();
        View = null;
    }
    #endregion

    #region 移除侦听 
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(UIStringDefine.PreClose, OnPreClose);
        }
    }
    #endregion 
}
