/*
 * Opens the pop-up of actions for one chat message. OpenWindow stores the message and picks the
 * button set from whether the sender is the player, a friend or neither. It then loads the window
 * asynchronously and wires its copy, mail and close events. The stored message feeds the copy and
 * mail actions. PreClose unwires the events and clears View, so the next message can open the
 * pop-up again.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SoltaTo.PB.Proto;
using UnityEngine;

public class ChatFuncBtnsMediator : BaseMediator<ChatFuncBtnsMediator, ChatFuncBtns>
{
    /// <summary>
    /// Default starts at 1, so Friend is 2 and Self is 3.
    /// </summary>
    public enum BtnsShowType
    { 
        Default = 1, 
        Friend, 
        Self 
    }

    ChatVO curItemVo;

    public ChatFuncBtnsMediator() : base(null)
    {
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("sendMail", OnSendMail);
            View.AddListener("copy", OnCopy);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("sendMail", OnSendMail);
            View.RemoveListener("copy", OnCopy);
        }
    }

    /// <summary>
    /// 复制聊天内容到剪贴板
    /// </summary>
    void OnCopy()
    {
        // On Android and iOS the copy action returns without touching the clipboard. Elsewhere,
        // TextEditor.Copy puts the message text on the system clipboard.
        if ( Application.platform == RuntimePlatform.Android|| Application.platform == RuntimePlatform.IPhonePlayer) 
        {
            return;
        }
        TextEditor t = new TextEditor();
        t.text = curItemVo.packData.message;
        t.OnFocus();
        t.Copy();
    }

    void OnSendMail()
    {
        // Opens the mail composer with the sender's name as the only entry in the argument array.
        AppFacade.Instance.SendNotification<string[]>(NotifyConst.ShowMailWriteWindow, new string[] { curItemVo.packData.name });
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.OpenChatFuncBtnsWindow);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.OpenChatFuncBtnsWindow:
                notification.Receive<ChatVO, Vector3, bool>(OpenWindow);
                break;
        }
    }

    void OpenWindow(ChatVO vo, Vector3 worldPos, bool isUp)
    {
        curItemVo = vo;
        int senderId = curItemVo.packData.pid;
        int selfId = Singleton<UserDataMgr>.Instance.UserID;

        // Self is checked first, so the player's own message shows the Self set even if ChatMgr
        // would count the id as a friend.
        BtnsShowType showType = senderId == selfId ? BtnsShowType.Self : (Singleton<ChatMgr>.Instance.IsFriend(senderId) ? BtnsShowType.Friend : BtnsShowType.Default);
        if (View != null)
        {
            Debuger.LogError("window ChatFuncBtns allready exist!!");
            return;
        }

        Singleton<UIMgr>.Instance.PushUIAsync<ChatFuncBtns>("Prefabs/UI/Chat/ChatFuncBtns Panel", (window) =>
        {
            if (window != null)
            {
                View = window;
                AddEvent();
                window.InitView(showType, worldPos, isUp);
            }
        }, UIMgr.Layer.UI);
    }
}
