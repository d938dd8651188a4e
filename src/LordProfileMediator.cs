/*
 * Links the lord profile window to server replies through PureMVC notifications.
 * show_lord_profile_win records the user ID and sends two queries. The profile reply creates the
 * window the first time and registers its listeners, while either detail reply, own or other lord,
 * stores a LordDetailVO. Every reply handler calls InitNameAndValue, which draws only once all its
 * inputs are present. The stored user ID picks the own-player or other-player row layout, and
 * PreClose from the window removes the listeners and drops the View.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using System;

class LordProfileMediator : BaseMediator<LordProfileMediator, LordProfileWindow>
{
    /// <summary>
    /// Whose profile is shown; set by HandleShowLordProfileWin and compared with the signed-in
    /// UserID in GetListDataNameAndVal.
    /// </summary>
    int userIDThisWindow;
    /// <summary>
    /// Cached replies that are replaced when new ones arrive but are not reset in OnPreClose, so
    /// values from an earlier opening can still pass the null checks in InitNameAndValue.
    /// </summary>
    LordPropVO propVO;
    LordDetailVO detailVO;
    static Dictionary<String, int> wg;
    public LordProfileMediator() : base(null) { }

    /// <summary>
    /// Called only when the profile reply creates the window, and paired with RemoveEvent on
    /// PreClose, so each window gets its listeners once.
    /// </summary>
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("changeNameWnd", OnChangeNameBtnClick);
            View.AddListener("showChangeIconWnd", OnChangeIconBtnClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("changeNameWnd", OnChangeNameBtnClick);
            View.RemoveListener("showChangeIconWnd", OnChangeIconBtnClick);
        }
    }

    /// <summary>
    /// RemoveEvent has to run before View is cleared because it checks View. With View null, the
    /// next profile reply pushes a fresh window and registers its listeners again.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// Under PureMVC, a name missing from this list never reaches HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> eveList = new List<string>();
        eveList.Add("show_lord_profile_win");
        eveList.Add("query_hero_attr");
        eveList.Add("query_lord_profile_resp");
        eveList.Add("query_lord_detail_resp");

        eveList.Add("change_name_resp");
        eveList.Add("update_lord_icon_data");

        eveList.Add("query_other_lord_detail_resp");
        return eveList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_lord_profile_win":
                notification.Receive<int>(HandleShowLordProfileWin);
                break;
            case "query_lord_profile_resp":
                notification.Receive<LordPropVO>(HandleQueryLordProfileResp);
                break;
            // query_hero_attr carries no payload; it only retries the draw.
            case "query_hero_attr":
                notification.Receive(HandleQueryHeroAttrResp);
                break;
            case "query_lord_detail_resp":
                notification.Receive<LordDetailVO>(HandleQueryLordDetailResp);
                break;

            case "change_name_resp":
                notification.Receive<string>(HandleChangeNameResp);
                break;
            case "update_lord_icon_data":
                notification.Receive(HandleUpdateLordIconData);
                break;
            case "query_other_lord_detail_resp":
                notification.Receive<OtherLordDetailVO>(HandleQueryOtherLordDetailResp);
                break;
            default:
                break;
        }
    }

    void HandleChangeNameResp(string name)
    {
        if (View)
        {
            View.UpdateLordName(name);
        }
    }

    void HandleUpdateLordIconData() 
    {
        if (View)
        {
            View.UpdateLordIcon();
        }
    }

    /// <summary>
    /// Only sends the record and detail requests; the window itself appears when
    /// query_lord_profile_resp arrives.
    /// </summary>
    void HandleShowLordProfileWin(int userID)
    {
        userIDThisWindow = userID;
        BaseProxy<LordDetailProxy>.Instance.SendQueryLordRecordReq(userIDThisWindow);
        BaseProxy<LordDetailProxy>.Instance.SendQueryLordDetailReq(userIDThisWindow);
    }

    void HandleQueryLordProfileResp(LordPropVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("LordProfileMediator HandleQueryLordProfileResp() vo is null!");
            return;
        }
        // Only the profile reply creates the window, so a detail reply that arrives first is
        // stored and drawn later.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LordProfileWindow>("Prefabs/UI/Panel/LordDetail/LordProfile Panel",
                                                                       UIMgr.Layer.UI);
            AddEvent();
        }
        this.propVO = vo;

        InitNameAndValue();
    }

    void HandleQueryLordDetailResp(LordDetailVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("LordProfileMediator HandleQueryLordDetailResp() detailVO is null!");
            return;
        }

        this.detailVO = vo;

        InitNameAndValue();
    }

    void HandleQueryOtherLordDetailResp(OtherLordDetailVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("LordProfileMediator HandleQueryLordDetailResp() detailVO is null!");
            return;
        }
        // Wraps the other lord's data in a LordDetailVO so that one drawing path serves both
        // cases.
        this.detailVO = new LordDetailVO(vo);

        InitNameAndValue();
    }

    void HandleQueryHeroAttrResp() 
    {
        InitNameAndValue();
    }

    /// <summary>
    /// Called from every response handler. It renders only when the window exists, both VOs are set
    /// and the resource attribute list is non-empty, so the last arrival triggers the draw.
    /// </summary>
    private void InitNameAndValue()
    {
        if (View == null)
        {
            return;
        }
        List<int> listRes = Singleton<LordDataCenter>.Instance.GetAttrList((int)AttrViewType.AttrViewType_Res);
        List<int> listDevelop = Singleton<LordDataCenter>.Instance.GetAttrList((int)AttrViewType.AttrViewType_Develop);
        List<int> listMilitary = Singleton<LordDataCenter>.Instance.GetAttrList((int)AttrViewType.AttrViewType_Military);
        List<int> listDefend = Singleton<LordDataCenter>.Instance.GetAttrList((int)AttrViewType.AttrViewType_Defend);
        if (listRes.Count != 0 && IsGetAllData()
            && null != propVO && null!= detailVO)
        {
            View.InitLordProfile(propVO);
            View.InitLordDetail(detailVO);
            GetListDataNameAndVal(listRes, (int)AttrViewType.AttrViewType_Res);
            GetListDataNameAndVal(listDevelop, (int)AttrViewType.AttrViewType_Develop);
            GetListDataNameAndVal(listMilitary, (int)AttrViewType.AttrViewType_Military);
            GetListDataNameAndVal(listDefend, (int)AttrViewType.AttrViewType_Defend);
            View.Reposition();

            // Clears the lists returned by LordDataCenter after drawing. If those are its own
            // stored lists, the next call finds listRes empty and skips rendering.
            listRes.Clear();
            listDevelop.Clear();
            listMilitary.Clear();
            listDefend.Clear();
        }
    }

    /// <summary>
    /// Logs each attribute ID in the total list that has no value, but returns true in every case,
    /// so missing attributes never block drawing.
    /// </summary>
    private bool IsGetAllData()
    {
        List<int> list = Singleton<LordDataCenter>.Instance.GetTotalList();
        for (int i = 0; i < list.Count; i++)
        {
            int nVal;
            bool isNotEmpty = Singleton<LordDataCenter>.Instance.GetHeroAttrByID(list[i], out nVal);
            if (!isNotEmpty)
            {
                Debuger.LogError(list[i] + "attr is not exist");
            }
        }
        return true;
    }
    /// <summary>
    /// Builds three parallel lists of name, percent flag and value, one entry per attribute ID in
    /// list order. The lookup result is not checked, so every ID gets a row.
    /// </summary>
    public void GetListDataNameAndVal(List<int> list, int type)
    {
        List<string> strName = new List<string>();
        List<int> pValue = new List<int>();
        List<int> hasPercent = new List<int>();
        for (int i = 0; i < list.Count; i++)
        {
            string strProName = Singleton<LordDataCenter>.Instance.GetAttrName(list[i]);
            int percent = Singleton<LordDataCenter>.Instance.IsPercent(list[i]);
            int nVal;
            bool isNotEmpty = Singleton<LordDataCenter>.Instance.GetHeroAttrByID(list[i], out nVal);
            strName.Add(strProName);
            pValue.Add(nVal);
            hasPercent.Add(percent);
        }
        int userID = Singleton<UserDataMgr>.Instance.UserID;
        // The own-player layout is used only when the shown user ID equals the signed-in user; any
        // other ID gets the other-player layout.
        if (userID == userIDThisWindow)
        {
            View.InitWindow(type, strName, hasPercent, pValue, list.Count);
        }
        else
        {
            View.InitWindow_OtherPlayer(type, strName, hasPercent, pValue, list.Count);
        }
    }

    void OnChangeNameBtnClick()
    {
        AppFacade.Instance.SendNotification("show_change_name_win");
    }

    void OnChangeIconBtnClick()
    {
        AppFacade.Instance.SendNotification("show_change_icon_win");
    }
}
