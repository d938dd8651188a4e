using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;

/// <summary>
/// Opens the resource assistance window and handles its completion. On "AllianceResourcesAssist",
/// it checks that the market is built, pushes the window asynchronously, then gathers the
/// receiver's accepted types, the transport volume, the tax, the player's resources and the travel
/// time before filling the view. On "union_res_assist_resp", it closes the view and shows a success
/// toast with the travel time saved earlier. The view reference lives from the push until the
/// window's PreClose event clears it.
/// </summary>
public class UnionResAssistMediator : BaseMediator<UnionResAssistMediator,UnionResAssistWnd>
{
    /// <summary>
    /// Saved by HandleShowResAssist and read by the response toast. It stays "n/a" until a show
    /// succeeds.
    /// </summary>
    string time = "n/a";

    public UnionResAssistMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> ret = new List<string>();
        ret.Add("AllianceResourcesAssist");
		ret.Add("union_res_assist_resp");
        return ret;
    }

    /// <summary>
    /// notification.Receive hands off to the matching handler. Any other name is ignored.
    /// </summary>
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "AllianceResourcesAssist":
                notification.Receive(HandleShowResAssist);
                break;

			case "union_res_assist_resp":
				notification.Receive(HandleResAssistResp);
			break;

            default:
                break;
        }
    }

    private void AddEvent()
    {
        if (View)
            View.AddListener("PreClose", OnPreClose);
    }

    private void RemoveEvent()
    {
        if (View)
            View.RemoveListener("PreClose", OnPreClose);
    }

    /// <summary>
    /// The listener is removed before View is cleared, because RemoveEvent reads View.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private UnionResAssistWnd GetView()
    {
        if (null == View)
        {
            return null;
        }
        return View;
    }


    // ======================================= socket notification handler ===================================

    private void HandleShowResAssist()
    {
        // A toast replaces the window when no market is built.
        bool isOpenMarket = TradeDataMgr.Instance.IsOpenMarket();
        if (false == isOpenMarket)
        {
            UIMgr.Instance.Toast(UIUtil.XLAT("YouHaveNotBuildUpMarket"));
            return;
        }

        UIMgr.Instance.PushUIAsync<UnionResAssistWnd>("Prefabs/UI/Panel/Union/UnionResAssist Panel", 
            (UnionResAssistWnd view) =>
            {
                if (view)
                {
                    // The view is stored before data loading, so a later early return leaves the
                    // window open but empty.
                    View = view;
                    AddEvent();

                    // This must run before GetResAssistTime, because it saves the clicked castle
                    // position that the time calculation reads.
                    List<int> receiverAcceptResTypes = TradeDataMgr.Instance.GetCurrentClickedPlayerTradeList();

                    int transportVol = 0;
                    bool getRes = ServerDataMgr.Instance.GetHeroAttrByID(20052, out transportVol);
                    if (false == getRes)
                    {
                        Debuger.LogError(string.Format("HandleShowResAssist GetHeroAttrByID does not have key:{0}", AttrID.TransportVol));
                        return;
                    }

                    float myTradeTax = 0.0f;
                    getRes = TradeDataMgr.Instance.GetMyTradeTax(out myTradeTax);
                    if (false == getRes)
                    {
                        Debuger.LogError("HandleShowResAssist TradeDataMgr.Instance.GetMyTradeTax failed");
                        return;
                    }

                    List<ResourceAssistVO> myselfResources = TradeDataMgr.Instance.GetMyselfResources();

                    int costedTime = TradeDataMgr.Instance.GetResAssistTime();
                    // A travel time of 0 is treated as a failure.
                    if(costedTime == 0)
                    {
                        Debuger.LogError("HandleShowResAssist failed due to TradeDataMgr.Instance.GetResAssistTime returned 0.");
                        return;
                    }
                    time = DataUtil.SecondsFormat(costedTime);

                    // The view gets the raw transport volume, the tax, the accepted types and the
                    // formatted time.
                    view.InitData(myselfResources, transportVol, myTradeTax, receiverAcceptResTypes, time);
                }
                else
                {
                    Debuger.LogError("HandleShowResAssist UIMgr.Instance.PushUIAsync<UnionResAssistWnd> failed!");
                }
            }, UIMgr.Layer.UI);
    }

	/// <summary>
	/// Requires an open view. Without one, it logs an error and shows no toast.
	/// </summary>
	private void HandleResAssistResp()
	{
		UnionResAssistWnd wnd = GetView ();
		if(null == wnd) 
		{
			Debuger.LogError ("HandleResAssistResp GetView returned null!");
			return;
		}
		wnd.CloseWnd ();


        // Uses the time saved by the most recent HandleShowResAssist.
        UIMgr.Instance.Toast(string.Format(UIUtil.XLAT("ResAssistSuccess"), time));
	}
}
