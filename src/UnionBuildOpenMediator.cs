/*
 * Opens the union building condition window in two steps. "ShowBuildOpenWnd" gives a plan id,
 * which is stored and sent as a condition request. "MsgUnionBuildOpenResp" brings the server's
 * condition list. The window is then pushed asynchronously and filled with that list and the
 * stored plan id.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class UnionBuildOpenMediator : BaseMediator<UnionBuildOpenMediator, UnionBuildOpenWindow>
{
    public UnionBuildOpenMediator() : base(null)
    {
    }

    private int PlanID { get; set; }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> ls = new List<string>();
        ls.Add("ShowBuildOpenWnd");
        ls.Add("MsgUnionBuildOpenResp");
        return ls;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowBuildOpenWnd":notification.Receive<int>(HandleShowBuildOpenWin);break;
            case "MsgUnionBuildOpenResp":notification.Receive<List<AttrItem>>(HandleUnionBuildOpenResp);break;
            default:
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// RemoveEvent checks View, so it must run before View is cleared.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void HandleUnionBuildOpenResp(List<AttrItem> list)
    {
        // A null list opens no window.
        if (list == null) { return; }

        Singleton<UIMgr>.Instance.PushUIAsync<UnionBuildOpenWindow>("Prefabs/UI/Panel/WorldMap/UnionBuildOpen Panel",
            delegate(UnionBuildOpenWindow p)
            {
                View = p;
                AddEvent();
                View.SetTitle(PlanID);
                View.UpdateView(list, PlanID);
            }, UIMgr.Layer.UI);
    }

    void HandleShowBuildOpenWin(int planID)
    {
        PlanID = planID;
        BaseProxy<MapUnionProxy>.Instance.SendUnionOpenCondReq(PlanID);
    }
}
