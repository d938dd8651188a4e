/*
 * One guild gift row in the gift list. InitItem picks a Receive or Check state from the player's
 * received_state and from whether the gift has reached its table Num, fills the labels, and starts
 * a countdown by subscribing to TimeDataMgr's timer event. In Receive state a click updates the
 * labels at once, switches to Check, sends the unique ID to the gift mediator to claim, and
 * requests the gift list again; in Check state a click asks for the detail view. When the
 * countdown ends the row hides its timer, unsubscribes, removes its gift from UnionGiftDataCenter
 * by unique_id and sends "update_union_gift_data" so the window rebuilds.
 */
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 公会礼包item
/// </summary>
class UnionGiftItems : UIBase
{
    const string giftNameLbl = "giftNameLbl";
    const string giftSpr = "giftBG/giftSpr";
    const string receivedNumLbl = "receivedNumLbl";
    const string timeRemainLbl = "timeRemainLbl";
    const string receiveRewardBtn = "receiveRewardBtn";
    const string receiveRewardLbl = "receiveRewardBtn/receiveRewardLbl";
    const string receivedSpr = "giftBG/ReceivedSpr";
    const string receivedLabel = "giftBG/ReceivedSpr/ReceivedLabel";

    public int GiftID { get; set; }
    public int PalyerID { get; set; }
    public int UniqueID { get; set; }

    UnionGiftItemData giftItemData;
    public UnionGiftState giftItemState;
    bool isTimeEvent = false; //是否监听计时器

    TimeInfo timeInfo = new TimeInfo();

    public UnionGiftItems()
    {

    }

    protected override void OnInit()
    {
        Trans.Init(giftNameLbl, giftSpr, receivedNumLbl, timeRemainLbl, receiveRewardBtn, receiveRewardLbl);
        Trans[receiveRewardBtn].onClick = () =>
        {
            OnReceiveRewardBtnClick();
        };
    }

    public void InitItem(UnionGiftItemData unionGiftItem)
    {
        GiftID = unionGiftItem.unionGiftPB.ID;
        PalyerID = unionGiftItem.unionGiftItem.player_id;
        UniqueID = unionGiftItem.unionGiftItem.unique_id;
        // Unreceived gifts start in Receive with a green button; received ones start in Check with
        // a blue button and the received mark.
        if (unionGiftItem.unionGiftItem.received_state == false)
        {
            giftItemState = UnionGiftState.Receive;
            Trans[receivedSpr].activeSelf = false;
            Trans[giftSpr].sprite.color = Color.white;
            Trans[receiveRewardBtn].spriteName = "TY_GreenButton1";
            Trans[receiveRewardLbl].text = UIUtil.XLAT("Received", true, true);
        }
        else if (unionGiftItem.unionGiftItem.received_state == true)
        {
            giftItemState = UnionGiftState.Check;
            Trans[receivedSpr].activeSelf = true;
            Trans[giftSpr].sprite.color = Color.black;
            Trans[receiveRewardBtn].spriteName = "TY_BlueButton1";
            Trans[receiveRewardLbl].text = UIUtil.XLAT("Look", true, true);
        }
        // A full gift (received_player_num at or above Num) is forced to Check even if this player
        // has not received it.
        if (unionGiftItem.unionGiftItem.received_player_num >= unionGiftItem.unionGiftPB.Num)
        {
            giftItemState = UnionGiftState.Check;
            Trans[receivedSpr].activeSelf = true;
            Trans[giftSpr].sprite.color = Color.black;
            Trans[receiveRewardBtn].spriteName = "TY_BlueButton1";
            Trans[receiveRewardLbl].text = UIUtil.XLAT("Look", true, true);
        }
        giftItemData = unionGiftItem;
        Trans[giftNameLbl].text = UIUtil.XLAT(unionGiftItem.unionGiftPB.GiftName, true);
        Trans[receivedNumLbl].text = unionGiftItem.unionGiftItem.received_player_num + "/" + unionGiftItem.unionGiftPB.Num + UIUtil.XLAT("HBenReceived");
        Trans[receivedLabel].text = UIUtil.XLAT("HBenReceived");
        timeInfo.StartTime = unionGiftItem.unionGiftItem.open_time;
        // TotalTime is end_time minus open_time; GetProgress fills timeInfo before the first tick.
        timeInfo.TotalTime = unionGiftItem.unionGiftItem.end_time - unionGiftItem.unionGiftItem.open_time;
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);

        // The subscription stays until OnTimer sees the time end and calls ActiveTimer(false).
        ActiveTimer(true);
        isTimeEvent = true;
    }

    private void OnReceiveRewardBtnClick()
    {
        if (giftItemState == UnionGiftState.Receive)
        {
            Trans[receiveRewardLbl].text = UIUtil.XLAT("Look", true, true);
            // The count is raised by one before any server reply, e.g. 2/5 shows as 3/5.
            Trans[receivedNumLbl].text = giftItemData.unionGiftItem.received_player_num + 1 + "/" + giftItemData.unionGiftPB.Num + UIUtil.XLAT("HBenReceived");

            giftItemState = UnionGiftState.Check;
            // The notification carries UniqueID to UnionGiftMediator, which sends the claim
            // request; the list query follows so counts are refreshed.
            AppFacade.Instance.SendNotification("click_receive_reward_btn", UniqueID);
            // 1.发送allGift公会礼包领取后更新公会礼包请求
            BaseProxy<UnionGiftProxy>.Instance.SendQueryUnionGiftListReq();
        }
        else if (giftItemState == UnionGiftState.Check)
        {
            AppFacade.Instance.SendNotification("click_check_union_gift_btn", UniqueID);
        }
    }

    //激活计时器
    private void ActiveTimer(bool flag)
    {
        if (flag)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        }
    }

    /// <summary>
    /// 计时器
    /// </summary>
    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // func updates timeInfo through ref; while time remains, the label shows RemainTime
        // formatted by DataUtil.SecondsFormat.
        func(ref timeInfo);
        if ((timeInfo.IsTimeEnd) == false)
        {
            UpdateTimeRemain(timeInfo.RemainTime);
            return;
        }

        RevealGetBtnView();
        ActiveTimer(false);
        // Removal uses unique_id, the same key UnionGiftDataCenter stores under; the notification
        // makes UnionGiftMediator call InitUnionGiftWindow.
        Singleton<UnionGiftDataCenter>.Instance.DeleteUnionGiftDicData(giftItemData.unionGiftItem.unique_id);
        AppFacade.Instance.SendNotification("update_union_gift_data");
    }

    /// <summary>
    /// 更新剩余时间
    /// </summary>
    public void UpdateTimeRemain(int remainTime)
    {
        Trans[timeRemainLbl].text = DataUtil.SecondsFormat(remainTime);
    }

    /// <summary>
    /// 更改领取按钮的页面
    /// </summary>
    public void RevealGetBtnView()
    {
        Trans[timeRemainLbl].activeSelf = false;
    }
}
