using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Opens the contacts picker and holds its rows; confirming hands the picked names to the mail
/// form (RefreshMailWriteWindow).
/// </summary>
public class ContactsMediator : BaseMediator<ContactsMediator, ContactsWindow>
{
    public LoopDataHolder<ContactsVO> Ldh = new LoopDataHolder<ContactsVO>();

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { NotifyConst.ShowContactsWindow };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.ShowContactsWindow:
                notification.Receive(OpenWindow);
                break;
        }
    }

    private void OpenWindow()
    {
        View = Singleton<UIMgr>.Instance.PushUI<ContactsWindow>(GameDefine.UIPathDefine.ContactsPanel, UIMgr.Layer.UI);
        View.AddListener(PreClose, OnPreClose);
        View.AddListener<bool>(ContactsWindow.allSelect, OnAllSelect);
        View.AddListener<int>(ContactsWindow.switchTab, OnSwitchTab);
        View.AddListener(ContactsWindow.ensureBtn, OnEnsure);
        View.RefreshView();
    }

    private void OnAllSelect(bool select)
    {
        Ldh.SetSelected(select);
        View.RefreshView();
    }

    /// <summary>
    /// The program keeps no friend or member list to show, so both tabs start empty.
    /// </summary>
    private void OnSwitchTab(int tab)
    {
        Ldh.SetData(new List<ContactsVO>());
        View.RefreshView();
    }

    private void OnEnsure()
    {
        List<ContactsVO> picked = Ldh.GetSelected();
        string[] names = picked == null ? new string[0] : picked.Select(vo => vo.name).ToArray();
        AppFacade.Instance.SendNotification("RefreshMailWriteWindow", names);
    }

    private void OnPreClose()
    {
        View.RemoveListener(PreClose, OnPreClose);
        View.RemoveListener<bool>(ContactsWindow.allSelect, OnAllSelect);
        View.RemoveListener<int>(ContactsWindow.switchTab, OnSwitchTab);
        View.RemoveListener(ContactsWindow.ensureBtn, OnEnsure);
        View = null;
    }
}
