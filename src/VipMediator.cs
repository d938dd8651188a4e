/*
 * Mediates the VIP window through a request-then-open sequence. SHOW_VIP_WND sends a VIP query and
 * sets isOpenVipWindow; the resulting update_vip_data opens the window if that flag is set and
 * clears it. Later data updates only refresh an open window. The mediator tracks the latest global
 * buff with config type 14 for the window's timer, and forwards the window's shop clicks as
 * SHOW_VIPSHOP_WND.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Table;

// VIP中介者
public class VipMediator : BaseMediator<VipMediator, VipWindow>
{
    private GlobalBuff buff;

    #region BaseMediator重载函数
    public VipMediator()
        : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add(UIStringDefine.SHOW_VIP_WND);
        lst.Add(UIStringDefine.update_vip_data);
        lst.Add(UIStringDefine.globalBuffChange);
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case UIStringDefine.SHOW_VIP_WND: notification.Receive(HandleOpenVIPWindow); break;
            case UIStringDefine.update_vip_data: notification.Receive<VIPInfo>(HandleUpdateVipData); break;
            case UIStringDefine.globalBuffChange: notification.Receive<int>(HandleVipBuffChange); break;
            default:
                break;
        }
    }
    #endregion


    #region 处理函数
    void HandleOpenVIPWindow()
    {
        BaseProxy<VIPProxy>.Instance.SendQueryVipReq();
        // The window opens only once the reply's update notification arrives, not here.
        Singleton<VIPDataMgr>.Instance.isOpenVipWindow = true;
    }

    void HandleUpdateVipData(VIPInfo vipInfo)
    {
        // Pushes that arrive with no pending open request leave the window closed.
        if (View == null && Singleton<VIPDataMgr>.Instance.isOpenVipWindow)
        {
            View = Singleton<UIMgr>.Instance.PushUI<VipWindow>("Prefabs/UI/Panel/Vip/VipWindow", UIMgr.Layer.UI);
            AddEvent();
            Singleton<VIPDataMgr>.Instance.isOpenVipWindow = false;
        }

        if (View)
        {
            // buff is still null here if no buff change with config type 14 has been seen.
            View.SetView(vipInfo, buff);
        }
    }    

    //VIP时效礼包购买成功
    void HandleVipBuffChange(int id)
    {
        GlobalBuff globalBuff = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuff(id);
        if (globalBuff == null) return;
        if (globalBuff.cfgTable.Type == 14)
        {
            buff = globalBuff;
            if (View)
            {
                View.SetTimer(globalBuff);
            }
        }
    }
    #endregion

    #region 添加侦听

    void AddEvent()
    {
        if (View)
        {
            View.AddListener(UIStringDefine.PreClose, OnPreClose);
            // This shop-click listener is removed in RemoveEvent together with PreClose.
            View.AddListener<VIPShopType>(UIStringDefine.VipShop, OnVipShopClick);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        // RemoveEvent needs View to be set, so the reference is cleared only afterwards.
        View = null;
    }
    #endregion

    #region 移除侦听 
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(UIStringDefine.PreClose, OnPreClose);
            View.RemoveListener<VIPShopType>(UIStringDefine.VipShop, OnVipShopClick);
        }
    }
    #endregion 

    void OnVipShopClick(VIPShopType type)
    {
        // Re-sent as a notification so VIPShopMediator opens the shop with the same type.
        AppFacade.Instance.SendNotification<VIPShopType>(UIStringDefine.SHOW_VIPSHOP_WND, type);
    }
}
