/*
 * Handles ShowResearchDetailPopup, which carries a tech id and its Progress. Both values are
 * stored before the popup is pushed asynchronously. On load, the mediator subscribes to the close,
 * coin and prop events and draws the popup. Each button click first refreshes workProgress from
 * TechMgr when possible and then forwards a notification. The prop button sends the id with the
 * progress, and the coin button sends the remaining seconds. PreClose unsubscribes and clears
 * View.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// Research-in-progress popup. It keeps techId and the latest known progress for the speed-up
/// buttons.
/// </summary>
public class TechResearchDetailMediator : BaseMediator<TechResearchDetailMediator, TechResearchDetailPopup>
{
    private int techId;
    private Progress workProgress;

    public TechResearchDetailMediator()
        : base(null)
    {
       
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> proxys = new List<string>();
        proxys.Add(TechNotifyPublic.ShowResearchDetailPopup);

        return proxys;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case TechNotifyPublic.ShowResearchDetailPopup:
                notification.Receive<int, Progress>(OpenWindow);
                break;
            default:
                break;
        }
    }

    private void OpenWindow(int techId, Progress workProgress)
    {
        this.techId = techId;
        // Stored in fields so the button handlers can use them after the popup has loaded.
        this.workProgress = workProgress;

        Singleton<UIMgr>.Instance.PushUIAsync<TechResearchDetailPopup>("Prefabs/UI/Panel/Tech/TechResearchDetail Popup", (window) =>
        {
            if (window != null)
            {
                View = window;
                AddEvent();
                window.RefreshView(techId ,workProgress);
            }
        });
    }

    /// <summary>
    /// Only the view is refreshed. workProgress is not updated here.
    /// </summary>
    public void RefreshView()
    {
        if (View != null)
        {
            Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
            if(tech != null)
            {
                // Draws from TechMgr's live progress rather than the stored workProgress.
                View.RefreshView(techId, tech.progress);
            }
        }
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("CoinBtnClick", OnCoinBtnClick);
            View.AddListener("PropBtnClick", OnPropBtnClick);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("CoinBtnClick", OnCoinBtnClick);
            View.RemoveListener("PropBtnClick", OnPropBtnClick);
        }
    }

    private void OnPropBtnClick()
    {
        Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
        // Prefers TechMgr's progress. If the tech is missing or has no progress, the last known
        // value is sent.
        if (tech != null && tech.progress != null)
        {
            workProgress = tech.progress;
        }
        AppFacade.Instance.SendNotification(TechNotifyPublic.RESEARCH_PROP_ACCE, techId, workProgress);
    }

    private void OnCoinBtnClick()
    {
        Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
        if (tech != null && tech.progress != null)
        {
            workProgress = tech.progress;
        }
        // Remaining seconds equal end time minus server time. For example, begin 1000 plus total
        // 600 at server time 1300 gives 300. A research already past its end gives a negative
        // number.
        int num = workProgress.begin_time + workProgress.total_time
            - Singleton<TimeDataMgr>.Instance.ServerTime;
        AppFacade.Instance.SendNotification(TechNotifyPublic.GOLD_FINISH_RESEARCH, num);
    }
}
