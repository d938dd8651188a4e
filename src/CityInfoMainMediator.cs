/*
 * Opens the city info window and keeps the shared city data current. "chengshixinxi" pushes the
 * window if none is open, then asks CityInfoProxy for the city totals and the needed hero
 * attributes. The replies update CityInfoDataCenter, and its broadcast redraws the panels. Later
 * "query_hero_attr" and "Update_Item_Push" notifications refresh the affected value objects and
 * broadcast "update_basic_info_item" again, whether or not the window is open.
 */
using SoltaTo.PB.Table;
using System.Collections.Generic;
using PureMVC.Interfaces;

class CityInfoMainMediator : BaseMediator<CityInfoMainMediator, CityInfoMainWindow>
{
    public CityInfoMainMediator()
        : base(null)
    { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "Update_Item_Push", "query_hero_attr", "chengshixinxi"
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "Update_Item_Push":
                notification.Receive(HandleUpdateItemPush);
                break;
            case "query_hero_attr":
                notification.Receive(HandleHeroAttrChange);
                break;
            case "chengshixinxi":
                notification.Receive(HandleWBChengShiXinXi);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 打开城市信息界面
    /// </summary>
    void HandleWBChengShiXinXi()
    {
        // The window is pushed only once per open; a repeated notification just re-sends both
        // requests.
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<CityInfoMainWindow>("Prefabs/UI/Panel/CityInfo/CityInfo Panel", UIMgr.Layer.UI);

            AddEvent();
        }

        CityInfoProxy proxy = BaseProxy<CityInfoProxy>.Instance;
        proxy.SendCityBasicInfoReq();
        proxy.QueryNeededAttr();
    }

    void HandleHeroAttrChange()
    {
        Singleton<CityInfoDataCenter>.Instance.UpdateWorkerVO();
        Singleton<CityInfoDataCenter>.Instance.UpdatePowerVO();

        Singleton<GlobalEventMgr>.Instance.Broadcast("update_basic_info_item");
    }

    /// <summary>
    /// Only worker counts are re-read for item pushes; power values wait for query_hero_attr.
    /// </summary>
    void HandleUpdateItemPush()
    {
        Singleton<CityInfoDataCenter>.Instance.UpdateWorkerVO();
        Singleton<GlobalEventMgr>.Instance.Broadcast("update_basic_info_item");
    }
    
    // 添加事件监听
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(PreClose, OnPreClose);
        }
    }
    
    // 移除相应按钮监听事件
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(PreClose, OnPreClose);
        }
    }

    // Window前置关闭事件
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

}
