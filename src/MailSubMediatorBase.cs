/*
 * Shared base for mail detail mediators: it holds the open window in View and the shown mail in
 * curVO. A subclass opens its window through PushSubWindow, which on load sets both and binds the
 * close, delete, share and favorite controls; the window's PreClose event unbinds them and clears
 * both, so the next open starts fresh.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;
using UnityEngine;

public class MailSubMediatorBase<SubMediator, SubWindow> : BaseMediator<SubMediator, SubWindow>
    where SubMediator : Mediator
    where SubWindow : MailSecondaryWindowBase
{
    /// <summary>
    /// Null while no window is open; OnDeleteBtn reads its mail id.
    /// </summary>
    protected MailBase curVO;

    public MailSubMediatorBase() : base(null)
    {
    }

    protected virtual void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("CtrlNode/deleteBtn", OnDeleteBtn);
            View.AddListener("CtrlNode/shareBtn", OnShareBtn);
            View.AddListener<bool>("CtrlNode/favoriteBox", OnFavoriteBox);
        }
    }

    protected virtual void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("CtrlNode/deleteBtn", OnDeleteBtn);
            View.RemoveListener("CtrlNode/shareBtn", OnShareBtn);
            View.RemoveListener<bool>("CtrlNode/favoriteBox", OnFavoriteBox);
        }
    }

    protected virtual void OpenSubWindow(MailBase body)
    {
    }

    /// <summary>
    /// Opens the detail window at uiPath for the mail, binds its controls and shows the mail; a null
    /// mail is ignored.
    /// </summary>
    protected void PushSubWindow(string uiPath, MailBase vo)
    {
        if (vo == null)
            return;
        Singleton<UIMgr>.Instance.PushUIAsync<SubWindow>(uiPath, a =>
            {
                if (a != null)
                {
                    View = a;
                    AddEvent();
                    // View and curVO are only set once the window has loaded; a failed load leaves
                    // them unchanged.
                    curVO = vo;
                    a.ReFreshView(curVO);
                }
            }, UIMgr.Layer.UI);
    }

    protected virtual void OnFavoriteBox(bool flag)
    {
    }

    protected virtual void OnShareBtn()
    {
    }

    protected virtual void OnDeleteBtn()
    {
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.DeleteMailById(curVO.mail.id);
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    protected virtual void OnPreClose()
    {
        // Listeners are removed before View is cleared, because RemoveEvent only works while View
        // is set.
        RemoveEvent();
        curVO = null;
        View = null;
    }
}
