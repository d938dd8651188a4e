/*
 * Shows the registration window on request and turns its submit event into a registration attempt.
 * Both fields must be at least six characters; the account is then saved locally, a login socket
 * is opened to the current server, and RegisterReq is sent once connected. Listeners are attached
 * when the window is assigned and removed when it reports PreClose, after which View is cleared.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class RegisterMediator : BaseMediator<RegisterMediator, RegisterWindow>
{
    public RegisterMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        var interests = new List<string>();
        interests.Add("ShowRegisterWindow");
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowRegisterWindow":
                notification.Receive(RegViewEvent);
                break;
        }
    }

    private void AddEvent()
    {
        if (View)
        {
            // The three listeners added here are exactly the ones RemoveEvent takes off; keep the
            // two lists in step so every listener added is later removed.
            View.AddListener<AccountVO>(RegisterWindow.Reg, Register);
            View.AddListener(RegisterWindow.Return, Return);
            View.AddListener(UIBase.PreClose, OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener<AccountVO>(RegisterWindow.Reg, Register);
            View.RemoveListener(RegisterWindow.Return, Return);
            View.RemoveListener(UIBase.PreClose, OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void RegViewEvent()
    {
        // Each notification assigns the window returned by ChangeUI and attaches listeners to it;
        // InitView then resets the labels and clears the name texts.
        View = Singleton<UIMgr>.Instance.ChangeUI<RegisterWindow>("Prefabs/UI/Panel/Login/Register Panel", UIMgr.Layer.UI);
        AddEvent();
        View.InitView();
    }

    /// <summary>
    /// 请求账号注册
    /// </summary>
    /// <param name="vo"></param>
    void Register(AccountVO vo)
    {
        // The checks run in order, so a short user name is reported without the password being
        // checked; for example, "abcde" has 5 characters and fails here.
        if (vo.UserName.Length < 6)
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AccountError"), MsgBoxType.MBBT_OK);
            return;
        }
        if (vo.PassWord.Length < 6)
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("PasswordError"), MsgBoxType.MBBT_OK);
            return;
        }

        UserConfig config = Singleton<UserConfig>.Instance;
        // Saved before any connection is tried, so the credentials are kept even if the socket
        // never connects or no server info exists.
        config.SaveAccount(vo.UserName, vo.PassWord);

        ServerInfo info = Singleton<ServerInfoMgr>.Instance.GetCurrentServerInfo();
        // Without server info nothing is sent and no message is shown.
        if (info != null)
        {
            Singleton<NetController>.Instance.InitSocket(ConnectType.Login, info.strIP, info.nPort, (isConnect) =>
            {
                if (isConnect)
                {
                    BaseProxy<ConnectProxy>.Instance.SendRegisterReq(vo);
                }
            });
        }
    }

    void Return()
    {
        AppFacade.Instance.SendNotification("ShowLoginWindow");
    }
}
