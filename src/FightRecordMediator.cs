/*
 * Connects the fight record window to notifications and to the record request. A
 * ShowFightRecordPanel notification loads the window asynchronously. Once it arrives, the mediator
 * stores it as View, subscribes to its fetch message, clears the shared record list and sends the
 * first request. Each MsgFightRecordResp notification redraws the open window, and every fetch
 * message the window broadcasts sends another request.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class FightRecordMediator : BaseMediator<FightRecordMediator, FightRecordWnd>
{
    // ------------------------ Constructors ------------------------
    public FightRecordMediator()
        : base(null) { } //Initialization will be postponed.

    // ------------------------ Methods ------------------------
    public override IList<string> ListNotificationInterests()
    {
        // Only these two notification names reach HandleNotification, and its switch ignores any
        // other name.
        List<string> intList = new List<string>();
        intList.Add("ShowFightRecordPanel");
        intList.Add("MsgFightRecordResp");
        return intList;
    }  

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            // ------------------------ 展示对战记录界面 ------------------------
            case "ShowFightRecordPanel":
                Notification.Receive(HandleShowFightRecordWnd);
                break;
            case "MsgFightRecordResp":
                Notification.Receive(HandleFightRecordResp);
                break;
        }
    }

    // 添加事件监听
    private void AddEvent()
    {
        if( View == null )
        {
            Debuger.LogError("FightRecordWnd is null!!");
            return;
        }
        // The window broadcasts this when its list is pulled past the end, which leads to
        // OnMsgFetchNew and another record request.
        View.AddListener (FightRecordWnd.msg_fetch_new, OnMsgFetchNew);
    }

    private void OnPreClose()
    {
        RemoveEvent();
    }

    // 移除事件监听 
    private void RemoveEvent()
    {
        if( View == null )
        {
            Debuger.LogError("FightRecordWnd is null!!");
            return;
        }
        View.RemoveListener ("PreClose", OnPreClose);
    }
    private void OnMsgFetchNew(){
        BaseProxy<MassProxy>.Instance.SendFightRecordReq ();
    }

    // ------------------------ Response方法 ------------------------

    #region Responses

    private void HandleFightRecordResp(){
        // A response that arrives while no window is stored in View does nothing.
        if (View) {
            View.RefreshView ();
        }
    }

    private void HandleShowFightRecordWnd()
    {
        Singleton<UIMgr>.Instance.PushUIAsync<FightRecordWnd>("Prefabs/UI/Panel/WorldMap/FightRecord Panel", delegate(FightRecordWnd a)
                {
                    //设置界面数据
                    View = a;
                    AddEvent();
                    // Resetting first sets CurFightRecordPage to -1 and empties FightRecordLst, so
                    // the request below starts from no stored records.
                    Singleton<MassDataMgr>.Instance.ResetFightRecord ();
                    BaseProxy<MassProxy>.Instance.SendFightRecordReq ();
                }, UIMgr.Layer.UI);
    }

    #endregion
}
