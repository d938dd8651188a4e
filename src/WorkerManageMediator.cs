/*
 * Opens and runs the worker-management window in response to SHOW_WORKER_MANAGE notifications. The
 * first notification pushes the window and wires its PreClose and ConfirmBtnClick events; later
 * ones reuse the open window with the new WorkerVO. On confirm, a dispatch request goes out only
 * when the worker count changed, and the window is then popped. PreClose removes the listeners and
 * forgets the view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

public class WorkerManageMediator : BaseMediator<WorkerManageMediator, WorkerManageWindow>
{
    WorkerVO _vo;

    #region 消息注册
    public WorkerManageMediator() : base(null)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("SHOW_WORKER_MANAGE");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_WORKER_MANAGE":
                notification.Receive<WorkerVO>(HandleShowWorkerManage);
                break;
            default:
                break;
        }
    }
    #endregion


    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener<int>("ConfirmBtnClick", OnConfirmClick);
        }
    }
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener<int>("ConfirmBtnClick", OnConfirmClick);
        }
    }
    void HandleShowWorkerManage(WorkerVO vo)
    {
        if (vo == null)
        {
            return;
        }
        // A window is pushed and wired only when none is open; otherwise the existing one is
        // reinitialized.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<WorkerManageWindow>("Prefabs/UI/Panel/Worker/WorkerManage Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        _vo = vo;
        View.InitView(_vo);
    }

    void OnCloseWin()
    {
        RemoveEvent();
        // Clearing View makes the next notification push a fresh window.
        View = null;
        _vo = null;
    }
    void OnConfirmClick(int num)
    {
        // The request goes out only on a changed count, e.g. WorkerNum 3 and a chosen 3 sends
        // nothing, but the window is popped either way.
        if (_vo != null && _vo.WorkerNum != num)
        {
            BaseProxy<CityProxy>.Instance.SendDispatchWorkerReq(_vo.ServerID, num);
        }
        Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
    }
}
