/**
 * @Description：审批
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// Opens the union approval window, which is shown with the grade that the main window's manage
/// button sends.
/// </summary>
public class UnionManageMediator : BaseMediator<UnionManageMediator, UnionManageWnd>
{
    public UnionManageMediator() : base(null) { }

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

    void OnPreClose()
    {
        // Listeners are removed while View is still set, because RemoveEvent checks View.
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        var notificationInterests = new List<string>();

        notificationInterests.Add("show_union_manage_wnd");

        return notificationInterests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_union_manage_wnd":
                notification.Receive<int>(OpenUnionManageWindow);
                break;
            default:
                break;
        }
    }

    void OpenUnionManageWindow(int grade)
    {
        // The window is pushed and its listeners are attached only once; a later notification
        // reuses the open window and passes it the new grade.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<UnionManageWnd>("Prefabs/UI/Panel/Union/UnionManage Panel");
            AddEvent();
        }
        // This check covers the case where PushUI gave no window; SetView then runs for each
        // notification, whether or not the window was just created.
        if (View)
        {
            View.SetView(grade);
        }
    }
}
