/*
 * Links the login window to the rest of the game. On the ShowLoginWindow notification it opens the
 * login panel and listens for the panel's login, register, server-list and pre-close events, plus
 * the global server change event. A login checks the entered name and password, saves them, opens
 * a socket to the current server and sends the login request once connected. Pre-close removes
 * every listener and drops the view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Carries the entered user name and password from the window's Login broadcast to the mediator.
/// </summary>
public class AccountVO
{
    public string UserName { get; set; }
    public string PassWord { get; set; }
}

public class LoginMediator : BaseMediator<LoginMediator, LoginWindow>
{

    public LoginMediator() : base(null)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowLoginWindow");
        return list;
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;

        switch (name)
        {
            case "ShowLoginWindow":
                // The window is not opened directly; LoginViewEvent is handed to the notification
                // through Receive.
                notification.Receive((System.Action)LoginViewEvent);
                break;

            default:
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener<AccountVO>(LoginWindow.Login, Login);
            View.AddListener(LoginWindow.Reg, Register);
            View.AddListener(LoginWindow.ShowServerList, ShowServerList);
            View.AddListener(PreClose, OnPreClose);
        }

        GlobalEventMgr.Instance.AddListener("ChangeCurrentServer", ChangeServer);
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener<AccountVO>(LoginWindow.Login, Login);
            View.RemoveListener(LoginWindow.Reg, Register);
            View.RemoveListener(LoginWindow.ShowServerList, ShowServerList);
            View.RemoveListener(PreClose, OnPreClose);
        }

        GlobalEventMgr.Instance.RemoveListener("ChangeCurrentServer", ChangeServer);
    }

    void OnPreClose()
    {
        RemoveEvent();
        // View is cleared so that a later ChangeServer or Login call sees no window and does
        // nothing.
        View = null;
    }

    void LoginViewEvent()
    {
        View = UIMgr.Instance.ChangeUI<LoginWindow>("Prefabs/UI/Panel/Login/Login Panel");
        AddEvent();
    }

    void Login(AccountVO vo)
    {
        if (View == null)
        {
            return;
        }

        // Checks run in order: an empty name reports AccountInput, otherwise an empty password
        // reports PasswordInput, and in both cases nothing is saved or sent.
        if (vo.UserName.Length == 0)
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AccountInput"), MsgBoxLevel.Lev2);
            return;
        }
        else if (vo.PassWord.Length == 0)
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("PasswordInput"), MsgBoxLevel.Lev2);
            return;
        }
        else
        {
            UserConfig.Instance.SaveAccount(vo.UserName, vo.PassWord);

            var info = ServerInfoMgr.Instance.GetCurrentServerInfo();

            if (info != null)
            {
                // Sets the window's click lock so further login clicks are ignored until the
                // connect callback clears it, whether or not the connection succeeded.
                View.SetClick(true);
                NetController.Instance.InitSocket(ConnectType.Login, info.strIP, info.nPort, (bool isConnect) =>
                {
                    if (isConnect)
                    {
                        BaseProxy<ConnectProxy>.Instance.SendConnectLoginServerReq(vo);
                    }
                    View.SetClick(false);
                });
            }

            return;
        }
    }

    void Register()
    {
        AppFacade.Instance.SendNotification("ShowRegisterWindow");
    }

    void ShowServerList()
    {
        AppFacade.Instance.SendNotification("ShowServerListWindow");
    }

    void ChangeServer()
    {
        if (View)
        {
            View.OnChangeServer();
        }
    }
}
