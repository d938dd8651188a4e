/**
 * @Description：邀请审批
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
using UnityEngine;
using SoltaTo.PB.Proto;

public class UnionManageInviteMediator : BaseMediator<UnionManageInviteMediator, UnionManageInviteWnd>, ILDobj<UnionInvitePlayerItemVo>
{
    /// <summary>
    /// Holds the invite list's rows; the ILDobj members below only forward to this holder.
    /// </summary>
    LoopDataHolder<UnionInvitePlayerItemVo> _ldh = new LoopDataHolder<UnionInvitePlayerItemVo>();
    public LoopDataHolder<UnionInvitePlayerItemVo> Ldh { get { return _ldh; } set { _ldh = value; } }
    /// <summary>
    /// Page from the last search response; opening the window asks for it again, while a new
    /// search starts again from the first page (0).
    /// </summary>
    public int curPage;

    public UnionManageInviteMediator() : base(null) { }

    public void SetData(List<UnionInvitePlayerItemVo> list) { Ldh.SetData(list); }

    public UnionInvitePlayerItemVo GetDataByIndex(int index) { return Ldh.GetDataByIndex(index); }

    public List<UnionInvitePlayerItemVo> GetData() { return Ldh.GetData(); }

    public void Clear() { Ldh.Clear(); }

    public void SetSelected(int index, bool isSelected) { Ldh.SetSelected(index, isSelected); }

    public void SetSelected(bool select) { Ldh.SetSelected(select); }

    void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose", OnPreClose);
            // The search button's event carries the typed player name, which OnSearchBtn sends as
            // the search filter.
            View.AddListener<string>("SearchNode/searchBtn", OnSearchBtn);
        }
    }

    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<string>("SearchNode/searchBtn", OnSearchBtn);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();

        notificationInterests.Add("show_unionmanageinvite_wnd");//显示界面

        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case "show_unionmanageinvite_wnd":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    void OpenWindow()
    {
        // The window is created and its listeners attached only on the first open; a show
        // notification while it is open only sends the list request again.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionManageInviteWnd>("Prefabs/UI/Panel/Union/UnionManageInviteWnd");
            AddEvent();

        }
        // Opening sends an empty name with the page from the last response; for example, if the
        // last response had page 3, reopening asks for page 3 again with no name filter.
        BaseProxy<UnionProxy>.Instance.SendPlayerListForUnionReq(String.Empty, curPage);
    }

    public void OnSearchResp(PlayerListForUnionResp resp)
    {
        // A null response is dropped without changing the page or the list.
        if(resp == null) return;
        curPage = resp.page;
        //玩家数据
        var list = new List<UnionInvitePlayerItemVo>();
        // Each player in the response becomes one row; the whole list then replaces the holder's
        // data, so rows from an earlier page are not kept.
        resp.players.ForEach(x => {
            UnionInvitePlayerItemVo vo = new UnionInvitePlayerItemVo();
            vo.IconId = x.icon;
            vo.Name = x.name;
            vo.CityLevel = x.city_level;
            vo.Power = x.power;
            vo.Language = x.language;
            vo.ID = x.id;
            vo.UnionId = x.union_id;
            list.Add(vo);
        });
        SetData(list);
        // The data is stored even when the window is closed; only the redraw needs View.
        if (View)
        {
            View.Refresh(list.Count);
        }
    }

    void OnSearchBtn(string playerName)
    {
        // A new search always starts again at page 0, whatever page was shown before.
        curPage = 0;
        BaseProxy<UnionProxy>.Instance.SendPlayerListForUnionReq(playerName, curPage);
    }

    public void OnInviteBtn(int index)
    {
        // The index refers to the current list in the holder; the invitation is sent with that
        // row's player ID.
        BaseProxy<UnionProxy>.Instance.SendInvitationReq(Ldh.GetDataByIndex(index).ID);
    }
}
