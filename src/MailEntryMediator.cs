/*
 * Works on the inbox in CurCategory: Open asks for mails when none are held and, once the window
 * loads, fills Ldh from that MailDataCenter group, which RefreshView reloads later. Row and button
 * handlers turn the list's state into MailProxy requests, and a clicked mail reaches its detail
 * window by notification. OnPreClose detaches the listeners and clears View, which stops
 * RefreshView.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using MIROVIA.Mail;

/// <summary>
/// The mail list of one inbox: opens it, fetches more on a pull, marks, deletes and opens the mails.
/// </summary>
public class MailEntryMediator : BaseMediator<MailEntryMediator, MailEntryWindow>
{
    public LoopDataHolder<MailBase> Ldh = new LoopDataHolder<MailBase>();
    /// <summary>
    /// Set on Open before the window exists; the fetch, refresh and window routing all read it.
    /// </summary>
    public int CurCategory;

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MailNotifyPublic.OpenMailEntry };
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.Name == MailNotifyPublic.OpenMailEntry)
            notification.Receive((int category) => { Open(category); });
    }

    void Open(int category)
    {
        CurCategory = category;
        var group = Singleton<MailDataCenter>.Instance.GetGroupData(category);
        if (group.Mails.Count == 0)
            MailProxy.Instance.SendFetchMailReq(category);
        Singleton<UIMgr>.Instance.PushUIAsync<MailEntryWindow>(GameDefine.UIPathDefine.MailEntryPanel, a =>
        {
            // A null result means no window came up, and no listeners are attached.
            if (a == null)
                return;
            View = a;
            View.AddListener(PreClose, OnPreClose);
            View.AddListener(MailEntryWindow.fetchNew, OnFetchNew);
            View.SetTitle(category);
            Ldh.SetData(group.Mails);
            View.RefreshAtBegin();
        }, UIMgr.Layer.UI);
    }

    public void RefreshView()
    {
        if (!View)
            return;
        Ldh.SetData(Singleton<MailDataCenter>.Instance.GetGroupData(CurCategory).Mails);
        // The loop tool only refreshes rows it holds; a list that opened empty is built anew.
        if (View.loopTool.GetItemList<MailLoopItem>().Count == 0)
            View.RefreshAtBegin();
        else
            View.RefreshAtCurPos();
    }

    void OnFetchNew()
    {
        var group = Singleton<MailDataCenter>.Instance.GetGroupData(CurCategory);
        // Asks only while fewer mails are held than the server's total, using the held count as
        // the start: with 20 held of 35 it asks from 20; with 35 held it sends nothing.
        if (group.Mails.Count < group.Total)
            MailProxy.Instance.SendFetchMailReq(CurCategory, group.Mails.Count);
    }

    void OnPreClose()
    {
        View.RemoveListener(PreClose, OnPreClose);
        View.RemoveListener(MailEntryWindow.fetchNew, OnFetchNew);
        View = null;
    }

    // Reads the mail and opens the window of its kind.
    public void OnItemClick(int index)
    {
        MailBase vo = Ldh.GetDataByIndex(index);
        if (vo == null)
            return;
        // Only an unread mail sends a read request; the detail window is asked for at once either
        // way.
        if (!vo.GetReaded())
            MailProxy.Instance.SendReadMailReq(new List<int> { vo.mail.id });
        AppFacade.Instance.SendNotification(GetWindowNotify(vo), vo);
    }

    string GetWindowNotify(MailBase vo)
    {
        // The content type is checked before the inbox, so a monster fight mail goes to the
        // monster report even in the battle report inbox.
        switch ((MailContentType)vo.mail.content.type)
        {
            case MailContentType.SeeSuccess:
                return MailNotifyPublic.ShowMailSeeSuccessWindow;
            case MailContentType.SeeFail:
            case MailContentType.BeSeeSuccess:
            case MailContentType.BeSeeFail:
            case (MailContentType)301:  // the kinds MailBeSeeWindow draws
            case (MailContentType)302:
            case (MailContentType)304:
                return MailNotifyPublic.ShowMailBeSeeWindow;
            case MailContentType.AttackMonsterWin:
            case MailContentType.AttackMonsterLose:
                return MailNotifyPublic.ShowMonsterReport;
        }
        switch ((MailInbox)CurCategory)
        {
            case MailInbox.battleReport:
                return MailNotifyPublic.ShowMailFightReportWindow;
            case MailInbox.gatherReport:
                return MailNotifyPublic.ShowMailGatherReport;
            case MailInbox.npcReport:
                return MailNotifyPublic.ShowMonsterReport;
            case MailInbox.parasReport:
                return MailNotifyPublic.ShowMailParasReportWindow;
            default:
                // Any other inbox: a mail with attached items opens the resource support window,
                // else the player dialog, as a contact letter with no items does.
                return vo.mail.items.Count > 0 ? MailNotifyPublic.ShowMailResSupportWindow : MailNotifyPublic.ShowMailPlayerDialogWindow;
        }
    }

    public void DeleteMailById(int mailId)
    {
        MailProxy.Instance.SendDeleteMailReq(new List<int> { mailId }, Ldh.GetData().Count);
    }

    // Marks every mail of the inbox read and claims the attachments not yet received.
    public void OnMultiCollect()
    {
        var unread = new List<int>();
        var attach = new List<int>();
        foreach (var vo in Ldh.GetData())
        {
            if (!vo.GetReaded()) unread.Add(vo.mail.id);
            // A mail may land in both lists; an already read mail with unclaimed items is still
            // claimed.
            if (!vo.GetRecieved() && vo.mail.items.Count > 0) attach.Add(vo.mail.id);
        }
        // Empty lists send nothing, so an inbox that is all read and received makes no request.
        if (unread.Count > 0) MailProxy.Instance.SendReadMailReq(unread);
        if (attach.Count > 0) MailProxy.Instance.SendReceiveAttachmentReq(attach);
    }

    public void OnMultiDelete()
    {
        var selected = Ldh.GetSelected();
        // Nothing is sent for a null or empty selection.
        if (selected != null && selected.Count > 0)
            MailProxy.Instance.SendDeleteMailReq(selected.ConvertAll(vo => vo.mail.id), Ldh.GetData().Count);
    }

    public void SetSelected(bool isSelected)
    {
        Ldh.SetSelected(isSelected);
    }
}
