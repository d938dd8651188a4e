/*
 * Runs the full-screen chat window. OnInit caches child widgets by path, sets the ChatLoopTool to
 * a variable-height, top-down list with a 20 gap, and maps button clicks to broadcasts: friend,
 * face, tab 1 or 2, and send with the current input text. The list length always comes from
 * ChatDataCenter's current queue. Refresh rebuilds the list, and AddItem appends to it. When an
 * added item is reported as not followed, the unread count kept on ChatMainMediator is raised and
 * shown on the new-message button.
 */
using UnityEngine;

public class ChatMainWindow : UIFullScreen
{
    private ChatLoopTool cloopTool;

    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleLabel = "Top/NameLabel";
    public const string friendBtn = "friendBtn";
    public const string tab1 = "Toggle/tab1";
    public const string tab2 = "Toggle/tab2";
    public const string tab1Label = "Toggle/tab1/title_1";
    public const string tab2Label = "Toggle/tab2/title_2";

    public const string faceBtn = "InputPanel/InputNode/faceBtn";
    public const string inputNode = "InputPanel/InputNode";
    public const string input = "InputPanel/InputNode/input";
    public const string sendBtn = "InputPanel/InputNode/sendBtn";
    public const string content = "scrollViewBg/scrollView/content";
    public const string newMsg = "upperPanel/newMsg";
    public const string forbiddeTip = "upperPanel/forbiddeTip";
    public const string switchTab = "switchTab";


    protected override void OnInit()
    {
        Trans.Init(
            closeBtn,
            backBtn,
            titleLabel,
            friendBtn,
            tab1,
            tab2,
            faceBtn,
            inputNode,
            input,
            sendBtn,
            content,
            newMsg,

            tab1Label,
            tab2Label
            );

        // The loop tool is configured here, before Refresh or AddItem ever call Init or ChatAdd on
        // it.
        this.cloopTool = Trans[content].gameObject.GetComponent<ChatLoopTool>();
        cloopTool.gap = 20f;
        cloopTool.loopType = LoopTool.LoopType.Variable;
        cloopTool.arrangeDirection = LoopTool.Direction.UpToDown;

        InitEvent();
    }

    private void Start()
    {
        var c = Trans;
        SetTitleName(titleLabel, "Chat");
        c[tab1Label].label.text = UIUtil.XLAT("KingDom");
        c[tab2Label].label.text = UIUtil.XLAT("Alliance");
        c[forbiddeTip].text = UIUtil.XLAT("Chat_No_Alliance_Tips", false, false);

        c[sendBtn].text = UIUtil.XLAT("Send");

    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void InitEvent()
    {
        var t = Trans;
        this.Trans[closeBtn].onClick = base.OnCloseBtnClick;
        this.Trans[backBtn].onClick = this.OnBackBtnClick;

        t[friendBtn].onClick = () => { Broadcast(friendBtn); };
        t[faceBtn].onClick = () => { Broadcast(faceBtn); };

        // Tabs are broadcast as 1 and 2, the same numbers SetToggleStart turns into
        // "Toggle/tab{v}" paths.
        t[tab1].onClick = () => { Broadcast<int>(switchTab, 1); };
        t[tab2].onClick = () => { Broadcast<int>(switchTab, 2); };


        t[newMsg].onClick = OnNewMsgBtn;




        // The input text is read at click time. Emptying the field is left to ClearInputString.
        t[sendBtn].onClick = () => { Broadcast<string>(sendBtn, t[input].input.value); };


        t[input].inputOnChange = OnInputChange;


        UIUtil.SetToggleLabelGraySwitch(t[tab1]);
        UIUtil.SetToggleLabelGraySwitch(t[tab2]);
    }

    void OnInputChange()
    {
        // Runs on every edit. Square brackets become full-width brackets, so typed text cannot
        // form label markup such as the [b] used for the counter, and newlines are stripped.
        // Example: "[hi]\n" becomes "【hi】".
        Trans[input].input.value = Trans[input].input.value.Replace("[", "【").Replace("]", "】").Replace("\n",string.Empty);
    }

    public void ClearInputString()
    {
        Trans[input].input.value = string.Empty;
    }

    void OnNewMsgBtn()
    {
        Refresh();
    }

    public void AddItem(ChatVO vo)
    {
        ChatQueue cq = ChatDataCenter.Instance.GetCurChatQueue();
        // The vo argument is not read. The new length of the current queue tells the loop tool how
        // many items to show.
        cloopTool.ChatAdd(cq.GetLength(), NewMsgCallBack);
    }

    public void Refresh()
    {
        // SetAllow(true) already clears the list and hides the counter; the list is then cleared
        // again and rebuilt from the current queue.
        this.SetAllow(true);
        ClearList();
        InitCreate();
    }
    private void InitCreate()
    {
        ChatQueue cq = ChatDataCenter.Instance.GetCurChatQueue();
        cloopTool.Init(cq.GetLength());
    }

    internal void RefreshCur()
    {
        cloopTool.RefreshCur();
    }

    void NewMsgCallBack(bool result)
    {
        if (!result)
        {
            // A false result counts one more unseen message on the mediator instance, and the
            // button shows it in bold.
            BaseMediator<ChatMainMediator, ChatMainWindow>.Instance.newMessageNum++;
            SetActiveNewMsgBtn(true);
        }
        else
        {
            SetActiveNewMsgBtn(false);
        }
    }


    void ClearList()
    {
        cloopTool.Reset();
    }

    void SetActiveNewMsgBtn(bool flag)
    {
        Trans[newMsg].activeSelf = flag;
        if (flag)
        {
            Trans[newMsg].text = string.Format("[b]{0}[-]", BaseMediator<ChatMainMediator, ChatMainWindow>.Instance.newMessageNum);
        }
        else
        {
            // Hiding the button also resets the unseen count to zero.
            BaseMediator<ChatMainMediator, ChatMainWindow>.Instance.newMessageNum = 0;
        }
    }

    public void SetAllow(bool flag)
    {
        ClearList();
        SetActiveNewMsgBtn(false);
        // Passing false shows the no-alliance tip and grays the send button. Either way the list
        // is cleared and the counter hidden.
        Trans[forbiddeTip].activeSelf = !flag;
        UIUtil.SetBtnGray(Trans[sendBtn], !flag);
    }

    public void MoveUI(System.Action callback)
    {
        // MoveUI and MoveUIBack pass opposite offsets, 315 and -315, so they must be paired to
        // bring the input row back where it started.
        ChatMgr.MoveUI(Trans[inputNode].transform, 0, 315, true, callback);
    }

    public void MoveUIBack()
    {
        ChatMgr.MoveUI(Trans[inputNode].transform, 0, -315, true, null);
    }

    public void AppendFaceStr(string symbolStr)
    {
        // Face symbols are appended to the end of the text, not at the caret.
        string chatStr = Trans[input].input.value;
        chatStr += symbolStr;
        Trans[input].input.value = chatStr;
    }

    public void SetToggleStart(int v)
    {
        var c = Trans;
        c[string.Format("Toggle/tab{0}", v)].toggle.startsActive = true;
    }
}
