/*
 * Client side of the gift bag protocol. OnRegister ties each request type to its response handler
 * and subscribes to server pushes for sign-in, new-player, month-card and daily updates. Each Send
 * method builds an empty request and sends it on the game connection. The matching handler writes
 * the result into GiftBagDataMgr, adds or removes gift ids in its draw list, and sends AppFacade
 * notifications so open windows can redraw.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class GiftBagProxy : BaseProxy<GiftBagProxy>{
    
    public SystemSetInfo info;
    int i = 1;
    int serverTime = Singleton<TimeMgr>.Instance.GetCurrentServerTime();

    public GiftBagProxy() { 
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // Each AddMapping pairs a request type with the handler that receives its response.
        AddMapping<OnLineGiftReq, OnLineGiftResp>(HandOnLineGiftResp);
        AddMapping<OnLineGiftDrawReq, OnLineGiftDrawResp>(HandOnLineGiftDrawResp);
        AddMapping<SignInGiftDrawReq, SignInGiftDrawResp>(HandSignInGiftDrawResp);
        AddPushListen<SignInGiftPush>(HandSignInGiftPush);

        AddMapping<NewGiftBagDrawReq, NewGiftBagDrawResp>(HandNewGiftBagDrawResp);

        AddMapping<BuyMonthCardReq, BuyMonthCardResp>(HandBuyMonthCardResp);
        AddMapping<DrawMonthCardReq, DrawMonthCardResp>(HandDrawMonthCardResp);
        AddPushListen<MonthCardPush>(HandMonthCardPush);

        AddPushListen<NewGiftBagPush>(HandNewGiftBagPush);
        AddPushListen<DailyUpdatePush>(ZeroUpdatePush);
    }

    /// <summary>
    /// Sent on the daily reset. The data manager reloads before zero_update_gift goes out, so
    /// listeners see the refreshed data.
    /// </summary>
    public void ZeroUpdatePush(DailyUpdatePush push)
    {
        Singleton<GiftBagDataMgr>.Instance.UpdateData();
        AppFacade.Instance.SendNotification("zero_update_gift");
    }

    #region
    /// <summary>
    /// 获取在线时长
    /// </summary>
    public void SendOnLineGiftReq()
    {
        OnLineGiftReq req = new OnLineGiftReq();
        SendRequest(req,ConnectType.Game);
    }

    void HandOnLineGiftResp(OnLineGiftResp resp)
    {
        Singleton<GiftBagDataMgr>.Instance.UpdateOnLineTimeInfo(resp.open_time,resp.gift_id);
    }

    /// <summary>
    /// 在线时长领取礼包
    /// </summary>
    public void SendOnlineGiftDrawReq()
    {
        OnLineGiftDrawReq req = new OnLineGiftDrawReq();
        SendRequest(req, ConnectType.Game);
    }

    void HandOnLineGiftDrawResp(OnLineGiftDrawResp resp)
    {
        AppFacade.Instance.SendNotification("show_gift_draw_msg");
        // After a draw, the next online countdown starts from the current server time, using the
        // gift id from the response.
        Singleton<GiftBagDataMgr>.Instance.UpdateOnLineTimeInfo(Singleton<TimeDataMgr>.Instance.ServerTime, resp.gift_id);
		AppFacade.Instance.SendNotification ("on_line_gift_draw_resp");
    }
    #endregion

    #region Sign in 

    void HandSignInGiftPush(SignInGiftPush push)
    {
        Singleton<GiftBagDataMgr>.Instance.UpdateSginGiftInfo(push.drawNum, push.isDraw);
    }

    public void SendSignInGiftDrawReq(){
        SignInGiftDrawReq req = new SignInGiftDrawReq();
        SendRequest(req,ConnectType.Game);
    }

    void HandSignInGiftDrawResp(SignInGiftDrawResp resp)
    {
        // A successful draw is stored as drawn (1) with the server's draw count, and the sign-in
        // entry leaves the draw list.
        Singleton<GiftBagDataMgr>.Instance.UpdateSginGiftInfo(resp.drawNum, 1);
        AppFacade.Instance.SendNotification("sign_in_gift_draw_resp");
        Singleton<GiftBagDataMgr>.Instance.RemoveDrawGift((int)WindowID.GiftBagWindowId.SignInGiftItem);
    }

    #endregion

    #region New Gift

    void HandNewGiftBagPush(NewGiftBagPush push)
    {
        // Pushes whose isShow is not 1 are ignored. When the gift is shown but not yet drawn, the
        // new-player entry joins the draw list.
        if (push.isShow == 1)
        {
            Singleton<GiftBagDataMgr>.Instance.UpdateNewGiftBagInfo(push.drawNum, push.isDraw, push.isShow);
            if (push.isDraw != 1)
            {
                Singleton<GiftBagDataMgr>.Instance.AddDrawGift((int)WindowID.GiftBagWindowId.NewPlayerGiftItem);
            }
        }
    }

    public void SendNewGiftBagDrawReq()
    {
        Debuger.Log("==>SendNewGiftBagDrawReq");
        NewGiftBagDrawReq req = new NewGiftBagDrawReq();
        SendRequest(req, ConnectType.Game);
    }

    void HandNewGiftBagDrawResp(NewGiftBagDrawResp resp)
    {
        Singleton<GiftBagDataMgr>.Instance.UpdateNewGiftBagInfo(resp.drawNum, 1, 1);

        AppFacade.Instance.SendNotification("new_gift_bag_draw_resp");
        Singleton<GiftBagDataMgr>.Instance.RemoveDrawGift((int)WindowID.GiftBagWindowId.NewPlayerGiftItem);
        // Once the server's draw count reaches newGiftBagMax.maxNum, the new-player gift is
        // removed from giftInfo. update_main_gift_wnd then asks the main list to redraw without
        // it.
        if (resp.drawNum >= (int)newGiftBagMax.maxNum)
        {
            Singleton<GiftBagDataMgr>.Instance.RemoveGiftInfo((int)GiftBagType.NewGiftBag);
            AppFacade.Instance.SendNotification("update_main_gift_wnd");
        }
    }

    #endregion

    #region Month Card

    public void SendBuyMonthCardReq()
    {
        BuyMonthCardReq req = new BuyMonthCardReq();
        SendRequest(req, ConnectType.Game);
    }

    void HandBuyMonthCardResp(BuyMonthCardResp resp)
    {
        // The arguments are: bought, not drawn, 30 remaining days, next time 0. The card is then
        // flagged as claimable.
        Singleton<GiftBagDataMgr>.Instance.UpdateMonthCardInfo(1, 0, 30, 0);
        AppFacade.Instance.SendNotification("buy_month_card_resp");
        Singleton<GiftBagDataMgr>.Instance.AddDrawGift((int)WindowID.GiftBagWindowId.MonthCardWindow);
    }

    public void SendDrawMonthCardReq()
    {
        DrawMonthCardReq req = new DrawMonthCardReq();
        SendRequest(req, ConnectType.Game);
    }

    void HandDrawMonthCardResp(DrawMonthCardResp resp)
    {
        // The day count is decremented locally rather than read from the response, so 30 stored
        // days become 29.
        int days = Singleton<GiftBagDataMgr>.Instance.monthCardInfo.remainingDays - 1;
        Singleton<GiftBagDataMgr>.Instance.UpdateMonthCardInfo(resp.isBuy, 1, days, resp.nextTime);
        Singleton<GiftBagDataMgr>.Instance.RemoveDrawGift((int)WindowID.GiftBagWindowId.MonthCardWindow);
        AppFacade.Instance.SendNotification("draw_month_card_resp");
    }

    public void HandMonthCardPush(MonthCardPush resp)
    {
        int days = 0;
        // If unclaimed, the pushed day count is kept and the card is flagged. If already claimed
        // today, one less is stored, so remainingDays 10 is stored as 9. This matches what
        // HandDrawMonthCardResp stores after a claim.
        if (resp.isDraw != 1)
        {
            Singleton<GiftBagDataMgr>.Instance.AddDrawGift((int)WindowID.GiftBagWindowId.MonthCardWindow);
            days = resp.remainingDays;
        }
        else
        {
            days = resp.remainingDays - 1;
        }
        Singleton<GiftBagDataMgr>.Instance.UpdateMonthCardInfo(resp.isBuy, resp.isDraw, days, resp.nextTime);

        AppFacade.Instance.SendNotification("show_gift_goods_draw_wnd");
    }


    #endregion

}
