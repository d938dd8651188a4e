/*
 * Mediator between the guild gift window and UnionGiftProxy. Showing the window pushes it if
 * needed and hooks four listeners: PreClose, the personal and guild tab buttons, and reward
 * records. It then requests either the guild list or the personal list. Row clicks arrive as
 * notifications carrying a unique or gift ID and become claim, detail or open requests.
 * Data-update notifications refresh the matching window section only while a window is open. On
 * PreClose the listeners are removed and View is cleared, so the next show pushes a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

class UnionGiftMediator : BaseMediator<UnionGiftMediator, UnionGiftWindow>
{
    public UnionGiftMediator() : base(null)
    {

    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("showPersonalGift", OnShowPersonalGiftClick);
            View.AddListener("showUnionGift", OnShowUnionGiftClick);
            View.AddListener("showRewardRecord", OnShowRewardRecordClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("showPersonalGift", OnShowPersonalGiftClick);
            View.RemoveListener("showUnionGift", OnShowUnionGiftClick);
            View.RemoveListener("showRewardRecord", OnShowRewardRecordClick);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("update_union_gift_data");
        lst.Add("show_union_gift_window");
        lst.Add("click_receive_reward_btn");
        lst.Add("click_check_union_gift_btn");
        lst.Add("update_personal_gift_data");
        lst.Add("click_open_personal_gift");
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "update_union_gift_data":
                notification.Receive(HandleUpdateUnionGiftData);
                break;
            case "show_union_gift_window":
                notification.Receive(HandleShowUnionGiftWindow);
                break;
            case "click_receive_reward_btn":
                notification.Receive<int>(HandleClickReceiveRewardBtn);
                break;
            case "click_check_union_gift_btn":
                notification.Receive<int>(HandleClickCheckUnionGiftBtn);
                break;
            case "update_personal_gift_data":
                notification.Receive(HandleUpdatePersonalGiftData);
                break;
            case "click_open_personal_gift":
                notification.Receive<int>(HandleClickOpenPersonalGift);
                break;
                
            default:
                break;
        }
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    void HandleUpdateUnionGiftData()
    {
        // The View check makes update notifications while the window is closed do nothing.
        if (View)
        {
            View.InitUnionGiftWindow();
        }
    }

    void HandleUpdatePersonalGiftData()
    {
        if (View)
        {
            View.InitPersonalGiftWindow();
        }
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    void HandleShowUnionGiftWindow()
    {
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionGiftWindow>("Prefabs/UI/Panel/Union/UnionGift/UnionGift Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        // With a personal gift count of zero the guild list is requested; otherwise the personal
        // list is requested.
        int personalGiftNum = Singleton<UnionGiftDataCenter>.Instance.GetPersonalGiftNum();
        //第一次进入直接请求公会礼包
        if (personalGiftNum == 0)
        {
            BaseProxy<UnionGiftProxy>.Instance.SendQueryUnionGiftListReq();
        }
        else
        {
            BaseProxy<UnionGiftProxy>.Instance.SendQueryPersonalGiftListReq();
        }
    }

    void HandleClickReceiveRewardBtn(int uniqueID)
    {
        // uniqueID is the key UnionGiftItems sends, matching the data center's dictionary key.
        BaseProxy<UnionGiftProxy>.Instance.SendQueryReceiveUnionGiftReq(uniqueID);
    }

    void HandleClickCheckUnionGiftBtn(int uniqueID)
    {
        // The detail request goes out before the show notification. UnionGiftDetailMediator's
        // handler for that notification is empty; its popup opens when
        // "update_union_gift_detail_win" arrives.
        BaseProxy<UnionGiftProxy>.Instance.SendQueryCheckUnionGiftReq(uniqueID);
        AppFacade.Instance.SendNotification("show_union_gift_detail_win");
    }

    void OnShowPersonalGiftClick()
    {
        BaseProxy<UnionGiftProxy>.Instance.SendQueryPersonalGiftListReq();
    }

    void OnShowUnionGiftClick()
    {
        BaseProxy<UnionGiftProxy>.Instance.SendQueryUnionGiftListReq();
    }

    void OnShowRewardRecordClick()
    {
        // Reward records are only forwarded as a notification; no request is made here.
        AppFacade.Instance.SendNotification("show_reward_record_win");
    }
    /// <summary>
    /// 打开个人礼包windows
    /// </summary>
    void HandleClickOpenPersonalGift(int giftID)
    {
        // PersonalGiftItem stores the anonymity flag before sending this notification. Here the
        // open request is sent first and then the personal list is requested to refresh it.
        BaseProxy<UnionGiftProxy>.Instance.SendQueryReceivePersonalGiftReq(giftID);
        BaseProxy<UnionGiftProxy>.Instance.SendQueryPersonalGiftListReq();
    }
}
