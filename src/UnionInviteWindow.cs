/*
 * Lists the guild invitations the player has received. The caller passes the row count to
 * RefreshWindow, which rebuilds the loop list and then resets the scroll view's position, while
 * each row reads its own data. Close, back and closing are handled as in the help window.
 */
using UnityEngine;

/// <summary>
/// The guild invitations the player has received; rows come from UnionInviteMediator's list.
/// </summary>
public class UnionInviteWindow : UIFullScreen
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    private const string scrollView = "scrollViewBg/scrollView";

    public LoopTool loopTool;

    protected override void OnInit()
    {
        Trans.Init(new[] { closeBtn, backBtn, titleSpr, scrollView });

        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    private void Start()
    {
        SetTitleName(titleSpr, "Invitation");
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshWindow(int count)
    {
        loopTool.Init(count, null);
        Trans[scrollView].scrollView.ResetPosition();
    }
}
