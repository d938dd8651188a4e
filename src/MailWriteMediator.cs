/*
 * Drives the mail compose window in two modes chosen by how it is opened: player mail from
 * ShowMailWriteWindow and union mail from ShowUnionMailWriteWindow. The mode flag decides which
 * send handler is bound and must still match when the window closes so the same handler is
 * removed. Player mail goes to names passed in or typed, union mail to a rank threshold; the
 * server result arrives as a notification that closes the window on success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PureMVC.Interfaces;
using UnityEngine;

public class MailWriteMediator : BaseMediator<MailWriteMediator, MailWriteWindow>
{
    /// <summary>
    /// Set on every open request and read by both AddEvent and RemoveEvent to pick the send
    /// handler.
    /// </summary>
    private bool unionMail;
    /// <summary>
    /// -1 until a union window is opened; OnSendUnion refuses to send while it is negative.
    /// </summary>
    private int unionMailRx = -1;
    /// <summary>
    /// Names handed in by notifications; when non-empty they replace what is typed, and they are
    /// cleared when the window closes.
    /// </summary>
    private string[] targetNames = null;

    public MailWriteMediator() : base(null)
    {
    }

    private void OnSend(string inputNames, string msg)
    {
        // The typed field is checked first, so an empty field stops the send even when targetNames
        // is set.
        if (string.IsNullOrEmpty(inputNames))
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Chat_input_empty", false, false));
            return;
        }
        msg = StrUtil.ForceUTF8Encode(msg);
        List<string> names = null;
        List<string> inputs = null;
        // With targetNames {a, b, c} the field shows a b... but all three are sent; without them,
        // typing a b sends [a, b].
        if (targetNames != null && targetNames.Length > 0)
        {
            names = targetNames.ToList();
        }
        else
        {
            string[] _targetNames = inputNames.Split(' ');
            inputs = _targetNames.ToList();
        }

        List<string> target = names == null ? inputs : names;
        BaseProxy<MailProxy>.Instance.SendSendChatReq(target, msg);

    }

    private void OnSendUnion(string rxs, string msg)
    {
        if (unionMailRx < 0)
        {
            Debuger.LogError("OnSendUnion, unionMailRx can not be negative!");
            return;
        }
        msg = StrUtil.ForceUTF8Encode(msg);
        BaseProxy<MailProxy>.Instance.SendSendUnionEmailReq(unionMailRx, msg);
    }

    private void OnContact()
    {
        AppFacade.Instance.SendNotification(NotifyConst.ShowContactsWindow);
    }

    public override IList<string> ListNotificationInterests()
    {
        var notes = new List<string>();
        notes.Add("ShowUnionMailWriteWindow");
        notes.Add("ShowMailWriteWindow");
        notes.Add("RefreshMailWriteWindow");
        notes.Add("NetSendPlayerMailResult");
        notes.Add("NetSendUnionMailResult");
        return notes;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowUnionMailWriteWindow":
                notification.Receive((int mailRx) => { OpenUnionWindow(mailRx); });
                break;
            case "ShowMailWriteWindow":
                notification.Receive((string[] args) => { OpenWindow(args); });
                break;
            case "RefreshMailWriteWindow":
                notification.Receive((string[] names) => { RefreshWindow(names); });
                break;
            case "NetSendPlayerMailResult":
                notification.Receive((bool flag) => { OnNetResult(flag); });
                break;
            case "NetSendUnionMailResult":
                notification.Receive((int num) => { OnUnionNetResult(num); });
                break;
            default:
                break;
        }
    }

    private void OnNetResult(bool flag)
    {
        if (flag)
        {
            if (View)
            {
                // Success closes the window only if it is still open; failure keeps it open with a
                // message box.
                Singleton<UIMgr>.Instance.Toast("Send Complete！");
                Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            }
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox("Send Fail,Check Names", MB.CONFIRM, string.Empty, string.Empty);
        }
    }

    private void OnUnionNetResult(int sentNum)
    {
        // A positive count closes the window and fills the localized success text with the count.
        if (sentNum > 0)
        {
            if (View)
            {
                Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
                Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("SucceedSentUnionMail", false, false), sentNum), MB.CONFIRM, string.Empty, string.Empty);
            }
        }
        else
        {
            Debuger.LogError("联盟邮件发送，服务器不应该返回num<=0!");
        }
    }

    private void OpenUnionWindow(int mailRx)
    {
        unionMail = true;
        if (View)
        {
            Debuger.LogError("view exist!");
            return;
        }
        StringBuilder rxs = new StringBuilder();
        unionMailRx = mailRx;
        // Lists the name of every grade whose value is at least mailRx, each followed by a comma;
        // if the values were 1 to 5 and mailRx 3, three names are added.
        foreach (UnionRGrade grade in System.Enum.GetValues(typeof(UnionRGrade)))
        {
            if ((int) grade >= unionMailRx)
            {
                rxs.AppendFormat("{0},", System.Enum.GetName(typeof(UnionRGrade), grade));
            }
        }
        // Drops the trailing comma; when no grade qualifies the text stays empty.
        if (rxs.Length > 1)
        {
            rxs.Length--;
        }
        
        Singleton<UIMgr>.Instance.PushUIAsync<MailWriteWindow>("Prefabs/UI/Panel/MailSystem/MailWrite Panel", a =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                a.SetNames(rxs.ToString());
            }
        }, UIMgr.Layer.UI);
    }

    private void OpenWindow(string[] body)
    {
        unionMail = false;
        if (View)
        {
            Debuger.LogError("view exist!");
            return;
        }
        // Stored before the async load, so the loaded window and later sends both use these names.
        targetNames = body;
        Singleton<UIMgr>.Instance.PushUIAsync<MailWriteWindow>("Prefabs/UI/Panel/MailSystem/MailWrite Panel", a =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                // With no names passed the field is left blank and OnSend falls back to typed
                // input.
                if (body != null)
                {
                    a.SetNames(CheckNames(targetNames));
                }
            }
        }, UIMgr.Layer.UI);
    }
    private void RefreshWindow(string[] names)
    {
        if(names == null || names.Length == 0)
        {
            return;
        }
        targetNames = names;
        if(View)
        {
            View.SetNames(CheckNames(targetNames));
        }
    }
    /// <summary>
    /// Summarizes names for display: at most two, space-separated, with ... when more follow; an
    /// empty array gives an empty string, so {a, b, c} shows a b...
    /// </summary>
    private string CheckNames(string[] strs)
    {
        string name = string.Empty;
        if(strs.Length == 1)
        {
            name = strs[0];
        }
        else if(strs.Length == 2)
        {
            name = strs[0] + ' ' + strs[1];
        }
        else if(strs.Length > 2)
        {
            name = strs[0] + ' ' + strs[1] + "...";
        }
        return name;
    }
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("contactBtn", OnContact);
            if (unionMail)
            {
                View.AddListener<string, string>("CtrlNode/sendBtn", OnSendUnion);
            }
            else
            {
                View.AddListener<string, string>("CtrlNode/sendBtn", OnSend);
            }
        }
        else
        {
            Debuger.LogError("MailWriteWindow is null?");
        }

    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("contactBtn", OnContact);
            if (unionMail)
            {
                View.RemoveListener<string, string>("CtrlNode/sendBtn", OnSendUnion);
            }
            else
            {
                View.RemoveListener<string, string>("CtrlNode/sendBtn", OnSend);
            }
        }
        else
        {
            Debuger.LogError("MailWriteWindow is null?");
        }
    }

    private void OnPreClose()
    {
        // Handlers are removed while View is still set, then names are cleared so the next open
        // starts without them.
        RemoveEvent();
        View = null;
        targetNames = null;
    }
}
