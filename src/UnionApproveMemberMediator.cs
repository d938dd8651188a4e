/*
 * Mediator for the union join-request approval popup, which also acts as the popup's list data
 * source by passing every list call to a loop data holder. Showing the popup pushes the panel once
 * and asks for the apply list at curPage. The apply-list reply replaces the held items and sets
 * curPage from the reply's page. Approving or rejecting sends an examine request for the player at
 * a list index, and the examine reply removes that player by id. Both replies refresh the view
 * with the new count when it is open, and closing drops the listener and the view reference.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;


public class UnionApproveMemberMediator : BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>,ILDobj<UnionInvitePlayerItemVo>
{
    private LoopDataHolder<UnionInvitePlayerItemVo> _ldh = new LoopDataHolder<UnionInvitePlayerItemVo>();
    public LoopDataHolder<UnionInvitePlayerItemVo> Ldh
    {
        get { return _ldh; }
        set { _ldh = value; }
    }

    public void SetData(List<UnionInvitePlayerItemVo> list)
    {
        Ldh.SetData(list);
    }

    public UnionInvitePlayerItemVo GetDataByIndex(int index)
    {
        return Ldh.GetDataByIndex(index);
    }

    public List<UnionInvitePlayerItemVo> GetData()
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
    /// Page sent with each apply-list request; it starts at 0 and afterwards follows the page
    /// number of the last reply.
    /// </summary>
    public int curPage = 0;

    public UnionApproveMemberMediator() : base(null) { }

    private void AddEvent()
    {
        if (View) { 
            View.AddListener("PreClose", OnPreClose); 
        }
    }

    private void RemoveEvent()
    {
        if (View) { 
            View.RemoveListener("PreClose", OnPreClose); 
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> ret = new List<string>();
        ret.Add("show_union_approvemember_popup");
        return ret;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name) {
            case "show_union_approvemember_popup":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    private void OpenWindow()
    {
        if (View == null) {
            View = Singleton<UIMgr>.Instance.PushUI<UnionApproveMemberWnd>("Prefabs/UI/Panel/Union/UnionApproveMember Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        //请求入盟申请列表
        BaseProxy<UnionProxy>.Instance.SendApplyListReq(curPage);
    }

    public void OnHandExamineResp(ExamineResp resp)
    {
        int playerId = resp.player_id;
        // Only the first entry whose ID matches is removed; if none matches the list is unchanged,
        // but the view is still refreshed.
        for (int i = 0; i < Ldh.GetData().Count; i++) {
            if (Ldh.GetData()[i].ID == playerId) {
                Ldh.GetData().Remove(Ldh.GetData()[i]);
                break;
            }
        }
       
        if (View != null) {
            View.Refresh(Ldh.GetData().Count);
        }
    }

    public void OnHandleApplyListResp(ApplyListResp resp)
    {
        curPage = resp.page;

        List<UnionInvitePlayerItemVo> modelList = new List<UnionInvitePlayerItemVo>();
        // A new list is built from the reply's players, copying each field into a fresh item, and
        // is then handed to the holder as a whole.
        resp.players.ForEach(x =>
        {
            UnionInvitePlayerItemVo model = new UnionInvitePlayerItemVo();
            model.IconId = x.icon;
            model.Name = x.name;
            model.ID = x.id;
            model.CityLevel = x.city_level;
            model.Power = x.power;
            model.Language = x.language;
            modelList.Add(model);
        });
        SetData(modelList);
        
        if (View != null) {
            View.Refresh(modelList.Count);
        }
    }

    public void HandlePlayerApply(int index,bool isAgree)
    {  
        // The entry is not removed here; OnHandExamineResp removes it by player id once the server
        // replies.
        BaseProxy<UnionProxy>.Instance.SendExamineReq(Ldh.GetDataByIndex(index).ID, isAgree);
    }
}
