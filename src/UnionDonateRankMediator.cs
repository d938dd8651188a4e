/*
 * Drives the donation-rank window through PureMVC notifications. Opening the window wipes the
 * proxy's cached ranks and the per-type loaded flags, then requests the daily list. Each update
 * notification marks its rank type as loaded and redraws the window. A toggle click sets the
 * proxy's RankType, then either requests that type or redraws from the data already cached.
 * Listeners are added only when a window is newly pushed; PreClose removes them and drops View, so
 * the next show pushes a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

class UnionDonateRankMediator : BaseMediator<UnionDonateRankMediator, UnionDonateRankWindow>
{
    /// <summary>
    /// For each rank type, true once an update for it has arrived since the window was last shown.
    /// </summary>
    Dictionary<UnionDonateRankType, bool> mDataStateDict = new Dictionary<UnionDonateRankType, bool>();

    public UnionDonateRankMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<UnionDonateRankType>("clickToggleBtn", OnToggleBtnClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<UnionDonateRankType>("clickToggleBtn", OnToggleBtnClick);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            "show_union_donate_rank_window",
            "update_union_donate_rank_data"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_donate_rank_window":
                notification.Receive(HandleShowUnionDonateRankWindow);
                break;
            case "update_union_donate_rank_data":
                notification.Receive<UnionDonateRankType>(HandleUpdateUnionDonateRankData);
                break;
            default:
                break;
        }
    }

    private void HandleShowUnionDonateRankWindow()
    {
        if (View == null)
        {
            View = UIMgr.Instance.PushUI<UnionDonateRankWindow>("Prefabs/UI/Panel/Union/UnionDonateRank Panel");
            AddEvent();
        }

        // Clearing before the flags are reset and the request is sent means the window never shows
        // ranks left over from an earlier opening.
        ClearDonateRankData();
        ResetDataState();

        BaseProxy<UnionDonateRankProxy>.Instance.RankType = UnionDonateRankType.Daily;
        BaseProxy<UnionDonateRankProxy>.Instance.SendUnionDonateRankReq((int)UnionDonateRankType.Daily);
    }

    private void HandleUpdateUnionDonateRankData(UnionDonateRankType type)
    {
        // The flag set here lets later toggles back to this type skip the network request.
        mDataStateDict[type] = true;

        if (View)
        {
            View.RefreshView();
        }
    }

    private void OnToggleBtnClick(UnionDonateRankType type)
    {
        BaseProxy<UnionDonateRankProxy>.Instance.RankType = type;

        // This reads the flag by key, so ResetDataState must have run before any toggle arrives;
        // every show runs it.
        if (!mDataStateDict[type])
        {
            BaseProxy<UnionDonateRankProxy>.Instance.SendUnionDonateRankReq((int)type);
        }
        else
        {
            View.RefreshView();
        }
    }


    private void ResetDataState()
    {
        mDataStateDict.Clear();
        mDataStateDict.Add(UnionDonateRankType.Daily, false);
        mDataStateDict.Add(UnionDonateRankType.Weekly, false);
        mDataStateDict.Add(UnionDonateRankType.History, false);
    }

    private void ClearDonateRankData()
    {
        BaseProxy<UnionDonateRankProxy>.Instance.UnionDonateRankDic.Clear();
    }
}
