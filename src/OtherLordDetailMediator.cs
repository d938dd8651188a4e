/*
 * Mediates between notifications and the other-player detail window. "show_other_lord_detail_win"
 * carries a user id: the mediator fetches the detail proxy once, pushes the window if none is
 * open, registers for its events, remembers the id and sends the query. The matching
 * "query_other_lord_detail_resp" hands the returned record to the window, but only while a window
 * is open. When the window broadcasts PreClose the mediator unregisters and drops View, so the
 * next show request pushes a fresh window. The window's profile button is turned into
 * "show_lord_profile_win" with the remembered user id.
 */
using System.Collections.Generic;

using UnityEngine;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;

public class OtherLordDetailMediator : BaseMediator<OtherLordDetailMediator, OtherLordDetailWindow> {

    LordDetailProxy lordDetailProxy = null;
    /// <summary>
    /// User id of the player currently shown; reused when the profile button asks for that player's
    /// profile.
    /// </summary>
    private int userIDThisWindow = 0;
    private LordPropVO propVO = null;
    private LordDetailVO detailVO = null;
    
	public OtherLordDetailMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (null != View)
        {
            // Registered once per pushed window; OnPreClose removes the same pair, so each
            // window's listeners are removed before the mediator forgets it.
            View.AddListener("PreClose", OnPreClose);
            View.AddListener(OtherLordDetailWindow.LORDPROFILE, OnLordProfileClick);
        }
    }
    private void RemoveEvent()
    {
        if (null != View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(OtherLordDetailWindow.LORDPROFILE, OnLordProfileClick);
        }
    }
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notificationInterests = new List<string>();

        notificationInterests.Add("show_other_lord_detail_win");
        notificationInterests.Add("query_other_lord_detail_resp");
        notificationInterests.Add("query_lord_profile_resp");

        return notificationInterests;
    }

    /// <summary>
    /// Each handled notification unpacks its payload with Receive and the expected type; names with
    /// no case fall to default and are ignored here.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
           case "show_other_lord_detail_win":
                notification.Receive<int>(HandleShowLordDetailWin);
                break;
            case "query_other_lord_detail_resp":
                notification.Receive<OtherLordDetailVO>(HandleQueryLordDetailResp);
                break;
            default:
                break;
        }
    }
    
    private void HandleQueryLordDetailResp(OtherLordDetailVO vo)
    {
        if (null == vo)
        {
            Debuger.LogError("LordDetailMediator HandleQueryLordDetailResp() vo is null!");
            return;
        }

        // A response that arrives after the window has closed is dropped, since View was cleared
        // in OnPreClose.
        if (View == null)
        {
            return;
        }

        View.InitWindow_OtherPlayer(vo);
    }
    
    private void HandleShowLordDetailWin(int userID)
    {
        // The proxy is looked up on first use and cached; if it cannot be found, nothing is pushed
        // and no query is sent.
        if (lordDetailProxy == null)
        {
            lordDetailProxy = AppFacade.Instance.RetrieveProxy(LordDetailProxy.NAME) as LordDetailProxy;
            if (null == lordDetailProxy)
            {
                Debuger.LogError("HandleShowLordDetailWin could not retrieve LordDetailProxy!");
                return;
            }
        }

        // The window is pushed before the query is sent, so a response always finds a View; an
        // already open window is reused and simply re-queried with the new id.
        if (null == View)
        {
            View = Singleton<UIMgr>.Instance.PushUI<OtherLordDetailWindow>("Prefabs/UI/Panel/LordDetail/OtherLordDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (null == View)
        {
            Debuger.LogError("HandleShowLordDetailWin could not create OtherLordDetailWindow:Prefabs/UI/Panel/LordDetail/OtherLordDetail Panel");
            return;
        }

        userIDThisWindow = userID;
        lordDetailProxy.SendQueryOtherLordDetailReq(userIDThisWindow);

    }

    void OnRankClick()
    {
        AppFacade.Instance.SendNotification("show_rank_main_win");
    }

    private void HandleChangeNameResp(string name)
    {
        if ((View != null))
        {
            View.UpdateName(name);
        }
    }
    private void OnLordProfileClick()
    {
        // Sends the stored id rather than reading it from the window, so the profile opened is
        // always the player last requested here.
        AppFacade.Instance.SendNotification("show_lord_profile_win", userIDThisWindow);
    }

    bool IsGetAllData()
    {
        List<int> attrList = Singleton<LordDataCenter>.Instance.GetTotalList();

        for (int i = 0; i < attrList.Count; i++)
        {
            int value = -1;
            bool isSuccess = Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(attrList[i], out value);
            if (!isSuccess)
            {
                Debuger.LogError(attrList[i] + "attr is not exist");
                return false;
            }
        }

        return true;
    }
}

/// <summary>
/// Detail record passed to OtherLordDetailWindow.InitWindow_OtherPlayer; show_equips and is_ally
/// decide how the equipment slots react to clicks.
/// </summary>
public class OtherLordDetailVO
{
    public string name;
    public int lv;
    public int castle_lv;
    public int icon_id;
    public int power;
    public int player_id;
    public int union_id;
    public string union_name;
    public int kill_score;
    public bool show_equips;
    public bool is_ally;
    public List<EquipInfo> active_equips;
}
