/*
 * Opens the main research panel when a "yanjiu" notification arrives carrying a building's
 * CityEntityVO. The window is pushed asynchronously. Once it loads, the mediator subscribes to
 * PreClose and shows the building's product id with its work time. RefreshView later redraws from
 * TechMgr's researching tech instead. While View is null, RefreshView does nothing.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TechMainMediator : BaseMediator<TechMainMediator, TechMainWindow>
{
    public TechMainMediator()
        : base(null)
    {
       
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> proxys = new List<string>();
        proxys.Add("yanjiu");
      
        return proxys;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "yanjiu":
                notification.Receive<CityEntityVO>(OpenWindow);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A notification without a building payload opens nothing.
    /// </summary>
    private void OpenWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        Singleton<UIMgr>.Instance.PushUIAsync<TechMainWindow>("Prefabs/UI/Panel/Tech/TechMain Panel", (window) =>
        {
            if (window != null)
            {
                View = window;
                AddEvent();

                TimeInfo info = vo.WorkTimeInfo;
                int techId = vo.ProductID;
                View.RefreshView(techId, info);
            }
        });
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        // Listeners are removed before View is cleared, because RemoveEvent only runs while View
        // is set.
        RemoveEvent();
        View = null;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    public void RefreshView()
    {
        if (View)
        {
            int techId = Singleton<TechMgr>.Instance.ResearchingTechId;
            // Id 0 means nothing is being researched, so the window is given no time info.
            if (techId == 0)
            {
                View.RefreshView(techId, null);
            }
            else
            {
                Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
                TimeInfo info = new TimeInfo(tech.progress);
                View.RefreshView(techId, info);
            }
        }
    }
}
