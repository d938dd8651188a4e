using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Opens the common building detail window with the builder that DetailMediator sends; the window
/// is reused while it is open.
/// </summary>
public class BuildingDetailMediator : BaseMediator<BuildingDetailMediator, BuildingDetailWindow>
{
    public BuildingDetailMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyPublic.SHOW_COMMON_BUILDING_DETAIL_WIN);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyPublic.SHOW_COMMON_BUILDING_DETAIL_WIN:
                notification.Receive<BuildingDetailBuilder>(OpenWindow);
                break;
        }
    }

    void OpenWindow(BuildingDetailBuilder builder)
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<BuildingDetailWindow>(GameDefine.UIPathDefine.BuildDetailPanel, UIMgr.Layer.UI);
            if (View == null)
            {
                Debuger.LogError("BuildingDetailWindow is null!");
                return;
            }
            View.AddListener(UIBase.PreClose, OnPreClose);
        }
        View.InitWindow(builder);
    }

    void OnPreClose()
    {
        View.RemoveListener(UIBase.PreClose, OnPreClose);
        View = null;
    }
}
