/*
 * Keeps the client-side state of the gift features (online gift, sign-in, new-player gift, month
 * card) and the list of gifts that show a red-dot badge. Each Update* method writes the pushed
 * values into its own push object and then rebuilds a GiftBagCondition entry in giftInfo. The
 * entry holds the window notification, the claimed flag (DrawCondition) and the importance from
 * GiftGradeTable. The mediators read giftInfo to build and order the main gift window, and read
 * drawGift to count badges. UpdateData is the cross-day reset: it recomputes each feature and then
 * applies the badge changes in one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;

/// <summary>
/// Notification names shared by the gift mediators and the data manager; a GiftBagCondition stores
/// one of the SHOW_* names as GotoWndPath so that a window can be opened by sending that name.
/// </summary>
public class GiftBagNotifyPublic
{
    public const string SHOW_GIFT_BAG_MAIN_WND = "show_gift_bag_main_wnd";
    public const string SHOW_ON_LINE_AWARD_WND = "show_on_line_award_wnd";
    public const string ON_LINE_GIFT_DRAW_RESP = "on_line_gift_draw_resp";
    public const string SHOW_SIGN_IN_WND = "show_sign_in_wnd";
    public const string SIGN_IN_GIFT_DRAW_RESP = "sign_in_gift_draw_resp";
    public const string NEW_GIFT_BAG_DRAW_RESP = "new_gift_bag_draw_resp";
    public const string SHOW_GIFT_DRAW_MSG = "show_gift_draw_msg";
    public const string SHOW_NEW_GIFT_BAG_WND = "show_new_gift_bag_wnd";
    public const string UPDATE_MAIN_GIFT_WED = "update_main_gift_wnd";
    public const string SHOW_GIFT_GOODS_DRAW_WND = "show_gift_goods_draw_wnd";

    public const string SHOW_MONTH_CARD_WND = "show_month_card_wnd";
    public const string BUY_MONTH_CARD_RESP = "buy_month_card_resp";
    public const string DRAW_MONTH_CARD_RESP = "draw_month_card_resp";
    public const string UPDATE_DRAW_GIFT_ICON = "update_draw_gift_icon";
    public const string ZERO_UPDATE_GIFT = "zero_update_gift";
    
    public GiftBagNotifyPublic() { }
}

//礼包数据
public class GiftBagDataMgr : Singleton<GiftBagDataMgr>
{
    /// <summary>
    /// Online gift id; UpdateOnLineTimeInfo sets it, and GiftBagMainMediator uses it as the
    /// OnLineGiftTable row when listing the online reward.
    /// </summary>
    public int onLineGiftBagId;//在线礼包id
    //在线礼包的时间
    public TimeInfo onLineTimeInfo = new TimeInfo();
    public SignInGiftPush signIngift = new SignInGiftPush();
    public NewGiftBagPush newGiftBagInfo = new NewGiftBagPush();


    /// <summary>
    /// Keyed by GiftBagType value, one entry per gift feature; its Count is what the main window is
    /// refreshed with.
    /// </summary>
    public Dictionary<int, GiftBagCondition> giftInfo = new Dictionary<int, GiftBagCondition>();
    //---------------------月卡-----------------
    public MonthCardPush monthCardInfo = new MonthCardPush();

    //需要红点显示的列表---特殊UI在外面更新红点
    public List<int> drawGift = new List<int>();

    //月卡数据
    public void UpdateMonthCardInfo(int isbuy, int isdraw, int remainingdays, int nexttime)
    {
        // Writes the pushed month-card fields first, so UpdateData and MonthCardMediator read the
        // new values.
        monthCardInfo.isBuy = isbuy;
        monthCardInfo.isDraw = isdraw;
        monthCardInfo.remainingDays = remainingdays;
        monthCardInfo.nextTime = nexttime;

        GiftBagCondition info = new GiftBagCondition();
        info.GotoWndPath = GiftBagNotifyPublic.SHOW_MONTH_CARD_WND;
        info.DrawCondition = isdraw;
        // The GiftBagType value is used both as the giftInfo key and as the GiftGradeTable row id.
        info.GiftId = (int)GiftBagType.MonthCard;
        info.Importance = TableDataMgr.GetTable<GiftGradeTable>().GetDataById((int)GiftBagType.MonthCard).Importance;
        AddGiftInfo((int)GiftBagType.MonthCard, info);
    }

    //跨天刷新数据
    public void UpdateData()
    {
        //需要红点显示的
        List<int> removelst = new List<int>();
        // Collects the badge changes for the whole reset, so UpdateDrawGiftLst can apply them
        // together and broadcast once.
        List<int> addlst = new List<int>();
        //--------------在线---------------------
        UpdateOnLineTimeInfo(TimeDataMgr.Instance.ServerTime, (int)GiftBagType.OnLineGift);
        // The online gift restarts its timer from the current server time, so its badge is cleared
        // until the time runs out again.
        removelst.Add((int)GiftBagType.OnLineGift);
        // Next sign-in count: kept only if yesterday was claimed and fewer than 7 were claimed.
        // Examples: drawNum 3 with isDraw 1 stays 3; drawNum 7 with isDraw 1 becomes 0; any count
        // with isDraw 0 becomes 0.
        int num = signIngift.drawNum;
        if (signIngift.isDraw != 1)
        {
            num = 0;
        }
        else
        {
            if (signIngift.drawNum >= 7)
            {
                num = 0;
            }
        }
        //--------------签到---------------------
        addlst.Add((int)GiftBagType.SginGift);
        // Passing isdraw 0 makes UpdateSginGiftInfo add the sign-in badge itself; the entry in
        // addlst is then skipped as a duplicate.
        UpdateSginGiftInfo(num, 0);

        //--------------新人礼包---------------------
        if (giftInfo.ContainsKey((int)GiftBagType.NewGiftBag))
        {
            // Only a new-player gift that is already known and was claimed today gets reset to
            // unclaimed with isShow 1; its claim count is kept.
            if (newGiftBagInfo.isDraw == 1)
            {
                UpdateNewGiftBagInfo(newGiftBagInfo.drawNum, 0, 1);
                addlst.Add((int)GiftBagType.NewGiftBag);
            }
        }

        //--------------月卡---------------------
        if (giftInfo.ContainsKey((int)GiftBagType.MonthCard))
        {
            if (monthCardInfo.isBuy == 1)
            {
                int daynum = 0;
                daynum = monthCardInfo.remainingDays;
                // isDraw 1 keeps the remaining days and resets isDraw to 0 with a badge. Otherwise
                // one day is taken off: remainingDays 5 becomes 4, and remainingDays 1 becomes 0,
                // which clears the card to not bought.
                if(monthCardInfo.isDraw == 1)//该领取
                {
                    UpdateMonthCardInfo(1, 0, daynum, 0);
                    
                    addlst.Add((int)GiftBagType.MonthCard);
                }
                else
                {
                    daynum -= 1;
                    if (daynum <= 0)//剩余0天了
                    {
                        UpdateMonthCardInfo(0, 0, 0, 0);
                    }
                    else
                    {
                        UpdateMonthCardInfo(1, 0, daynum, 0);                        
                    }
                }
            }
        }
        // Removals run before additions, so an id in both lists ends up badged.
        UpdateDrawGiftLst(removelst, addlst);
    }

    public void ClearGiftInfo()
    {
        giftInfo.Clear();
    }

    public void AddGiftInfo(int giftId, GiftBagCondition giftBag)
    {
        // Insert or overwrite, so repeated pushes for the same gift replace its entry instead of
        // throwing.
        if (!giftInfo.ContainsKey(giftId))
            giftInfo.Add(giftId, giftBag);
        else
            giftInfo[giftId] = giftBag;
    }

    public void RemoveGiftInfo(int giftId)
    {
        if (giftInfo.ContainsKey(giftId))
        {
            giftInfo.Remove(giftId);
        }
    }

    /// <summary>
    /// 获取红点数量
    /// </summary>
    public int CountDrawGift()
    {
        return drawGift.Count;
    }

    public void ClearAllGift()
    {
        drawGift.Clear();
    }

    public void AddDrawGift(int gift)
    {
        // Broadcasts only when the list changed; adding an id that is already badged does nothing.
        if(!drawGift.Contains(gift))
        {
            drawGift.Add(gift);
            //发布UI刷新
            GlobalEventMgr.Instance.Broadcast(GiftBagNotifyPublic.UPDATE_DRAW_GIFT_ICON);
        }       
    }

    public void RemoveDrawGift(int gift)
    {
        // Same as AddDrawGift: no broadcast when the id was not badged.
        if(drawGift.Contains(gift))
        {
            drawGift.Remove(gift);
            //发布UI刷新
            GlobalEventMgr.Instance.Broadcast(GiftBagNotifyPublic.UPDATE_DRAW_GIFT_ICON);
        }
    }

    public void UpdateDrawGiftLst(List<int> remove_gift_lst, List<int> add_gift_lst)
    {
        // Unlike the single add/remove methods, this broadcasts UPDATE_DRAW_GIFT_ICON even when
        // neither list changed anything.
        for (int i = 0; i < remove_gift_lst.Count; i++)
        {
            if (drawGift.Contains(remove_gift_lst[i]))
            {
                drawGift.Remove(remove_gift_lst[i]);
            }
        }
        for (int i = 0; i < add_gift_lst.Count; i++)
        {
            if (!drawGift.Contains(add_gift_lst[i]))
            {
                drawGift.Add(add_gift_lst[i]);
            }
        }
        //发布UI刷新
        GlobalEventMgr.Instance.Broadcast(GiftBagNotifyPublic.UPDATE_DRAW_GIFT_ICON);
    }

    //-------------签到---------------------
    public void UpdateSginGiftInfo(int num, int isdraw)
    {
        signIngift.drawNum = num;
        signIngift.isDraw = isdraw;
        // Only adds a badge when the gift is unclaimed; setting isdraw 1 here does not remove an
        // existing sign-in badge, which the caller must do.
        if (isdraw != 1)//0未领取  1已领取
        {
            Singleton<GiftBagDataMgr>.Instance.AddDrawGift((int)GiftBagType.SginGift);
        }
        GiftBagCondition element = new GiftBagCondition();
        element.DrawCondition = isdraw;//0未领取  1已领取
        element.GotoWndPath = GiftBagNotifyPublic.SHOW_SIGN_IN_WND;
        element.GiftId = (int)GiftBagType.SginGift;
        element.Importance = TableDataMgr.GetTable<GiftGradeTable>().GetDataById((int)GiftBagType.SginGift).Importance;
        AddGiftInfo((int)GiftBagType.SginGift, element);
    }
    //-------------新人礼包--------------------

    public void UpdateNewGiftBagInfo(int num,int isdraw,int isshow)
    {
        // Unlike the sign-in path, this never touches drawGift; badge changes for the new-player
        // gift are left to the caller.
        newGiftBagInfo.drawNum = num;
        newGiftBagInfo.isDraw = isdraw;     //0未领取  1已领取
        newGiftBagInfo.isShow = isshow;
        GiftBagCondition element = new GiftBagCondition();
        element.DrawCondition = isdraw;//0未领取  1已领取
        element.GotoWndPath = GiftBagNotifyPublic.SHOW_NEW_GIFT_BAG_WND;
        element.GiftId = (int)GiftBagType.NewGiftBag;
        element.Importance = TableDataMgr.GetTable<GiftGradeTable>().GetDataById((int)GiftBagType.NewGiftBag).Importance;
        Singleton<GiftBagDataMgr>.Instance.AddGiftInfo((int)GiftBagType.NewGiftBag, element);
    }

    public void UpdateOnLineTimeInfo(int open_time,int gift_id)
    {
        //在线礼包Ui左边时间
        onLineTimeInfo.StartTime = open_time;
        // TotalTime comes from the OnLineGiftTable row gift_id, and GetProgress then fills the
        // rest of onLineTimeInfo by ref, including IsTimeEnd used below.
        onLineTimeInfo.TotalTime = TableDataMgr.GetTable<OnLineGiftTable>().GetDataById(gift_id).Time;
        TimeDataMgr.Instance.GetProgress(ref onLineTimeInfo);
        //在线礼包Ui右边数据
        onLineGiftBagId = gift_id;
        GiftBagCondition element = new GiftBagCondition();
        // When the timer has ended the gift counts as unclaimed (0), which makes it a candidate
        // for the automatic window in GiftBagMainMediator.ShowGoodsDrawWnd; while it is running it
        // counts as claimed (1).
        if (onLineTimeInfo.IsTimeEnd)
        {
            element.DrawCondition = 0;//0未领取  1已领取
        }
        else
        {
            element.DrawCondition = 1;
        }
        element.GiftId = (int)GiftBagType.OnLineGift;
        element.GotoWndPath = GiftBagNotifyPublic.SHOW_ON_LINE_AWARD_WND;
        element.Importance = TableDataMgr.GetTable<GiftGradeTable>().GetDataById((int)GiftBagType.OnLineGift).Importance;
        AddGiftInfo((int)GiftBagType.OnLineGift, element);
    }
}
