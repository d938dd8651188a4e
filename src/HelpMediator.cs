/*
 * Opens a help popup for an interface name sent with "ShowHelpWindow". The name is looked up in
 * HelpTable; a null name or a missing row shows nothing, otherwise the window is pushed if needed
 * and given the row's NoteKey. The window's "PreClose" event removes the listener and clears View
 * so a later request pushes a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;

class HelpMediator : BaseMediator<HelpMediator, HelpWindow>
{
    public HelpMediator()
        : base(null)
    {

    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> datas = new List<string>();
        datas.Add("ShowHelpWindow");
        return datas;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowHelpWindow":
                notification.Receive<string>(HandleShowHelpWin);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 点击打开判断的窗口
    /// </summary>
    /// <param name="name"></param>
    void HandleShowHelpWin(string name)
    {
        if (name == null)
        {
            return;
        }

        HelpPB helpPB = TableDataMgr.GetTable<HelpTable>().GetDataByInterfacename(name);
        if (helpPB == null)
        {
            return;
        }
        // An already open window is reused and only its text is replaced.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<HelpWindow>("Prefabs/UI/Panel/Help/Help Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        View.InitWindow(helpPB.NoteKey);
    }
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
        }
    }
    void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }
}
