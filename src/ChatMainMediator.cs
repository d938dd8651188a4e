/*
 * Drives the main chat window. It opens the window asynchronously, wires its buttons and tab
 * toggle, and reacts to new messages, face insertion and the extension window closing. Sending
 * cuts the input to 300 characters, replaces filtered words, wraps coordinates in angle brackets
 * and sends the result as a world chat request. Switching tabs sets ChatMgr's current channel,
 * which decides which incoming messages reach the window, and then asks the brief view to show the
 * latest message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SoltaTo.PB.Proto;
using SoltaTo;
using SoltaTo.PB;

// 国家 军团 世界
using UnityEngine;

public class ChatMainMediator : BaseMediator<ChatMainMediator, ChatMainWindow>
{
    // 当前的聊天页签
    private int curTab;

    // 页签 1 => 世界
    // 页签 2 => 军团
    // 页签 3 => 国家

    public ChatMainMediator() : base(null)
    {
    }

    // 默认值为 0 
    public int newMessageNum {get;set;}

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("friendBtn", OnFriendBtn);
            View.AddListener("InputPanel/InputNode/faceBtn", OnFaceBtn);
            View.AddListener<int>("switchTab", OnSwitchTab);
            View.AddListener<string> ("InputPanel/InputNode/sendBtn", OnSendBtn);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("friendBtn", OnFriendBtn);
            View.RemoveListener("InputPanel/InputNode/faceBtn", OnFaceBtn);
            View.RemoveListener<int>("switchTab", OnSwitchTab);
            View.RemoveListener<string>("InputPanel/InputNode/sendBtn", OnSendBtn);
        }
    }

    /// <summary>
    /// Clearing View is what lets the next OpenWindow call load a fresh window instead of logging
    /// that one already exists.
    /// </summary>
    void OnPreClose()
    {
        newMessageNum = 0;
        View = null;
    }

    void OnSendBtn(string arg1)
    {
        if (string.IsNullOrEmpty(arg1))
        {
            Debuger.LogError("输入为空");
            return;
        }

        // The input is cut to its first 300 characters before filtering, so the filter and the
        // coordinate wrapping never see more than that.
        if (arg1.Length > 300)
        {
            arg1 = arg1.Substring(0,300);
        }

        // 过滤字符
        arg1  = CheckFilter(arg1);
        // Wrapping runs after filtering, so the brackets go into the text the filter returned.
        arg1 = WrapCoordinate(arg1);
        
        BaseProxy<ChatProxy>.Instance.Send_SendChatReq(arg1, ChatType.CHCH_WORLD);
        if (View)
        {
            View.ClearInputString();
        }            
    }

    //给坐标信息加<>
    string WrapCoordinate(string source)
    {
        string result = string.Empty;
        // Matches one to four digits on each side of a colon, such as 86:34. In "12345:6" it still
        // matches the last four digits, giving "2345:6".
        string pattern = @"(?<pos>[0-9]{1,4}:[0-9]{1,4})";

        Regex r = new Regex(pattern);
        MatchCollection mc = r.Matches(source);

        for (int i = mc.Count - 1; i >= 0; i--)
        {
            string value = mc[i].Groups[1].Value;
            // Matches are wrapped from last to first at their own positions, so an insertion
            // never shifts a match that is still to be wrapped.
            int index = mc[i].Groups[1].Index;
            int len = value.Length;
            // Example: "go 86:34" has one match at index 3 with length 5. "<" is inserted at 3 and
            // ">" at 3+5+1 = 9, where the +1 counts the inserted "<", giving "go <86:34>".
            source = source.Insert(index, "<").Insert(index + len + 1, ">");
        }

        result = (result == string.Empty) ? source : result;

        return result;
    }

    // 翻译的开关打开
    public void OnTranslateSwitch() 
    {
        if (View) {
            View.RefreshCur();
        }

    }

    //发送消息之前先过滤掉非法字符，转换成*
    string CheckFilter(string source)
    {
       return FilterHelper.Instance.ReplaceAll(source);
    }

    void OnSwitchTab(int tab)
    {
        curTab = tab;
        // Tab 1 uses channel 0, tab 2 uses the player's union id as the channel, and tab 3 leaves
        // the channel unchanged.
        if (curTab == 1)
        {
            Singleton<ChatMgr>.Instance.CurChannelId = 0;
            if (View)
            {
                View.Refresh();
            }
        }
        else if (curTab == 2)
        {
            int unionId = Singleton<UserDataMgr>.Instance.UnionID;
            // A union id of 0 means the player has none. In that case the channel stays as it was
            // and the window gets SetAllow(false).
            if (unionId == 0)
            {
                // 军团未加入军团不能查看
                HandleNoUnion();
            }
            else
            {
                Singleton<ChatMgr>.Instance.CurChannelId = unionId;
                if (View)
                {
                    View.Refresh();
                }
            }
        }
        else if (curTab == 3)
        {
        }

        // Sent on every switch, including tab 3 and a refused tab 2, so the brief view re-reads
        // the current queue.
        AppFacade.Instance.SendNotification(NotifyConst.ChatBriefViewRecvMsg);
    }

    void HandleNoUnion()
    {
        if (View)
        {
            View.SetAllow(false);
        }
    }

    void OnFaceBtn()
    {
        // The extension window is requested only when View.MoveUI invokes this callback.
        var moveCompletedCall = new System.Action(() =>
            {
                AppFacade.Instance.SendNotification(NotifyConst.OpenChatExtendWindow);
            });

        if (View)
        {
            View.MoveUI(moveCompletedCall);
        }
    }

    void OnFriendBtn()
    {
        AppFacade.Instance.SendNotification(NotifyConst.ShowContactsWindow);
    }

    public override IList<string> ListNotificationInterests()
     {
        List<string> list = new List<string>();
        list.Add(NotifyConst.OpenChatMainWindow);
        list.Add(NotifyConst.ChatMainRecvMsg);
        list.Add(NotifyConst.CloseChatExtendWindow);
        list.Add(NotifyConst.AppendInputText);

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyConst.OpenChatMainWindow:
                notification.Receive(OpenWindow);
                break;

            case NotifyConst.ChatMainRecvMsg:
                notification.Receive<int>(OnRecvMsg);
                break;

            case NotifyConst.CloseChatExtendWindow:
                notification.Receive(OnExtendWindowClose);
                break;
            case NotifyConst.AppendInputText:
                notification.Receive<string>(HandleAppendInput);
                break;
        }
    }

    void HandleAppendInput(string symbolStr)
    {
        if (View) {
            View.AppendFaceStr(symbolStr);
        }
    }

    void OnExtendWindowClose()
    {
        if (View)
        {
            View.MoveUIBack();
        }
    }

    void OnRecvMsg(int channelId)
    {
        if (this.View == null)
        {
            return;
        }

        // Messages for channels other than the current one are dropped here. ChatMediator has
        // already stored them in ChatDataCenter.
        if (Singleton<ChatMgr>.Instance.CurChannelId != channelId)
        {
            return;
        }
        var queue = Singleton<ChatDataCenter>.Instance.GetCurChatQueue();
        var vo = queue.GetLast();
        View.AddItem(vo);
    }

    void OpenWindow()
    {
        if (View)
        {
            Debuger.LogError("window ChatMainWindow allready exist!!");
            return;
        }

        Singleton<UIMgr>.Instance.PushUIAsync<ChatMainWindow>("Prefabs/UI/Chat/ChatMain Panel", ( win) =>
        {
            if (win != null)
            {
                View = win;
                AddEvent();
                // A curTab of 0 means no tab has been chosen yet, so tab 1 is used. Otherwise the
                // last tab is restored on both the mediator and the toggle.
                OnSwitchTab(curTab == 0 ? 1 : curTab);
                win.SetToggleStart(curTab == 0 ? 1 : curTab);
            }
        }, UIMgr.Layer.UI);
    }
}
