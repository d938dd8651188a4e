using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Proto;

/// <summary>
/// Opens the contacts picker and holds its rows; confirming hands the picked names to the mail
/// form (RefreshMailWriteWindow).
/// </summary>
public class ContactsMediator : BaseMediator<ContactsMediator, ContactsWindow>
{
    public LoopDataHolder<ContactsVO> Ldh = new LoopDataHolder<ContactsVO>();
    int curTab;

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { NotifyConst.ShowContactsWindow, UnionNotifyPublic.SHOW_UNION_MENMBER_WND };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.ShowContactsWindow:
                notification.Receive(OpenWindow);
                break;
            case UnionNotifyPublic.SHOW_UNION_MENMBER_WND:
                if (View != null && curTab == 2) SetTabData();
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
    /// The program keeps no friend list, so that tab stays empty; the alliance tab lists the union's
    /// members, asking a player in a union for them when none are held.
    /// </summary>
    private void OnSwitchTab(int tab)
    {
        curTab = tab;
        if (tab == 2 && Singleton<UserDataMgr>.Instance.UnionID != 0 && Singleton<UnionMemberDataCenter>.Instance.DicCount() == 0)
        {
            BaseProxy<UnionProxy>.Instance.SendUnionMemberReq();
        }
        SetTabData();
        View.RefreshView();
    }

    /// <summary>
    /// The member list answer also opens the union member window over the contacts, which list the
    /// rows when they show again.
    /// </summary>
    private void SetTabData()
    {
        var list = new List<ContactsVO>();
        if (curTab == 2)
        {
            for (int i = 1; i <= Singleton<UnionMemberDataCenter>.Instance.DicCount(); i++)
            {
                UnionMemberInfo member = Singleton<UnionMemberDataCenter>.Instance.GetMemberData(i);
                list.Add(new ContactsVO { name = member.name, id = member.id.ToString() });
            }
        }
        Ldh.SetData(list);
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
