/*
 * Runs the window for finding and applying to unions. The listing is kept in a LoopDataHolder and
 * exposed through the ILDobj members, which forward to that holder. Opening shows the invite count
 * and requests a page, and each search response replaces the whole list and refreshes the view.
 * Entries are marked as waiting at once on an apply click, or when the server answers with a
 * wait-check state.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class UnionSearchMediator : BaseMediator<UnionSearchMediator, UnionSearchWindow>, ILDobj<UnionItemVo>
{
    /// <summary>
    /// Holds the listed unions; OnSearchResp replaces its contents wholesale.
    /// </summary>
    private LoopDataHolder<UnionItemVo> _ldh = new LoopDataHolder<UnionItemVo>();

    public LoopDataHolder<UnionItemVo> Ldh
    {
        get{return _ldh;}
        set{_ldh = value;}
    }
    public void SetData(List<UnionItemVo> list)
    {
        Ldh.SetData(list);
    }
    public UnionItemVo GetDataByIndex(int index)
    {
        return Ldh.GetDataByIndex(index);
    }
    public List<UnionItemVo> GetData()
    {
        return Ldh.GetData();
    }
    public void Clear()
    {
        Ldh.Clear();
    }
    public void SetSelected(int index, bool isSelected)
    {
        Ldh.SetSelected(index, isSelected);
    }
    public void SetSelected(bool select)
    {
        Ldh.SetSelected(select);
    }
    /// <summary>
    /// Page from the last search response; it is reused when the window is opened again.
    /// </summary>
    public int curPage = 0;
    public UnionSearchMediator() : base(null)
    {

    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("invitationBtn", OnInvitationBtn);
            View.AddListener("CreateNode/CreateBtn", OnCreateBtn);
            View.AddListener<string>("SearchNode/searchBtn", OnSearchBtn);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("invitationBtn", OnInvitationBtn);
            View.RemoveListener("CreateNode/CreateBtn", OnCreateBtn);
            View.RemoveListener<string>("SearchNode/searchBtn", OnSearchBtn);
        }
    }
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add("show_union_search_wnd");
        notifications.Add("net_invitelist_push");
        return notifications;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_search_wnd":
                notification.Receive(OpenWindow);
                break;
            case "net_invitelist_push":
                notification.Receive(ChangeInviteView);
                break;
        }
    }

    private void OpenWindow()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionSearchWindow>("Prefabs/UI/Panel/Union/UnionSearch Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.ChangeInviteNumber(Singleton<UnionHelper>.Instance.beInvitedNum);
            // The opening request uses an empty keyword with the stored page.
            BaseProxy<UnionProxy>.Instance.SendSerachUnionReq("", curPage);
        }
    }

    /// <summary>
    /// Pushed invite-list updates refresh the invite count only while the window is open.
    /// </summary>
    private void ChangeInviteView()
    {
        if (View)
        {
            View.ChangeInviteNumber(Singleton<UnionHelper>.Instance.beInvitedNum);
        }
    }
    private void OnInvitationBtn()
    {
        AppFacade.Instance.SendNotification("show_union_invite_wnd");
    }
    private void OnCreateBtn()
    {
        AppFacade.Instance.SendNotification("show_union_create_window");
    }
    private void OnSearchBtn(string keyword)
    {
        // A keyword search always starts from page 0.
        BaseProxy<UnionProxy>.Instance.SendSerachUnionReq(keyword, 0);
    }
    public void OnSearchResp(UnionListResp resp)
    {
        curPage = resp.page;
        // Each entry gets showType 1 and copies the condition and waiting flags; the list is
        // replaced even when no view is open.
        List<UnionItemVo> list = new List<UnionItemVo>();
        resp.unions.ForEach(x =>
        {
            UnionItemVo item = new UnionItemVo();
            item.unionInfo = x.unions;
            item.showType = 1;
            item.hasCondition = x.has_condition;
            item.bWaite = x.wait_check;
            list.Add(item);
        });
        SetData(list);

        if (this.View != null)
        {
            View.Refresh(list.Count);
        }
    }

    public void OnApplyResp(ApplyResp resp)
    {
        int unionId = resp.union_id;

        // The player already belongs to the union applied to, so there is nothing to update.
        if (resp.apply_state == ApplyResp.APPLY_STATE.PASS && Singleton<UserDataMgr>.Instance.UnionID == unionId)
        {
            return;
        }
        // Only a wait-check answer touches the list: the entry with the matching union id gets its
        // waiting flag and the current page is redrawn. Other states change nothing here.
        if (resp.apply_state == ApplyResp.APPLY_STATE.WAIT_CHECK)
        {
            List<UnionItemVo> list = GetData();
            UnionItemVo item = list.Find(x => { return x.unionInfo.id == unionId; });
            if (item != null)
            {
                item.bWaite = true;
                if (this.View != null)
                {
                    View.RefreshCur(list.Count);
                }
            }
        }
    }

    public void OnApplyBtn(int index)
    {
        UnionItemVo info = GetDataByIndex(index);
        // A null entry logs an error and sends nothing.
        if (info == null)
        {
            Debuger.LogError("!!!union数据为空--->" + index);
            return;
        }
        BaseProxy<UnionProxy>.Instance.SendApplyReq(info.unionInfo.id);
        // Marked waiting right after sending, before any response arrives.
        info.bWaite = true;
    }

    public void OnJoinBtn(int index)
    {
        // Join shares the apply path, so both send the same request.
        OnApplyBtn(index);
    }
}
