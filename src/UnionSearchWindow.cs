/*
 * Full-screen list of alliances to join, with search, create and invitation entry points. Button
 * clicks are broadcast under their own path strings, and the search click also carries the input
 * text. The listener feeds the list length back through Refresh or RefreshCur and the pending
 * invite count through ChangeInviteNumber.
 */
using UnityEngine;

using Table = SoltaTo.PB.Table;
using Proto = SoltaTo.PB.Proto;

/// <summary>
/// 所有联盟界面
/// </summary>
public class UnionSearchWindow : UIFullScreen
{
    /// <summary>
    /// invitation, search and create are public because their path strings are also the message
    /// names broadcast on click.
    /// </summary>
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    public const string invitation = "invitationBtn";
    private const string numberSprite = "invitationBtn/numberSprite";
    private const string number = "invitationBtn/numberSprite/number";
    public const string search = "SearchNode/searchBtn";
    private const string input = "SearchNode/input";
    private const string inputLabel = "SearchNode/input/inputLabel";
    private const string scrollView = "scrollViewBg/scrollView";
    public const string create = "CreateNode/CreateBtn";
    public const string createLabel = "CreateNode/CreateBtn/CreatLabel";
    private const string noCanJoinUnion = "noCanJoinUnion";

    public LoopTool loopTool;

    protected override void OnInit()
    {
        Trans.Init(new[] { closeBtn, backBtn, titleSpr, invitation, numberSprite, number, scrollView, create,createLabel,search,input,inputLabel,noCanJoinUnion });

        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
        InitEvent();
    }

    private void Start()
    {
        SetTitleName(titleSpr, "Alliance");
        Trans[createLabel].text = UIUtil.XLAT("Create", true, true);
        Trans[noCanJoinUnion].text = UIUtil.XLAT("NoGuild");
        Trans[inputLabel].text = UIUtil.XLAT("WriteGuildName");
        Trans[search].label.text = UIUtil.XLAT("Search");
    }


    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[invitation].onClick = () =>
        {
            Broadcast(invitation);
        };

        Trans[create].onClick = () =>
        {
            Broadcast(create);
        };

        Trans[search].onClick = () =>
        {
            // The raw input value is sent untrimmed, including when it is empty.
            Broadcast(search, Trans[input].input.value);
        };
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void Refresh(int count)
    {
        // A zero count shows the no-alliance hint; any other count hides it.
        if (count == 0)
        {
            Trans[noCanJoinUnion].activeSelf = true;
        }
        else
        {
            Trans[noCanJoinUnion].activeSelf = false;
        }
        // Both refresh paths reset the scroll view afterwards, so the list returns to its start.
        loopTool.Init(count, null);
        Trans[scrollView].scrollView.ResetPosition();
    }

    public void RefreshCur(int count)
    {
        loopTool.Refresh(count, null);
        Trans[scrollView].scrollView.ResetPosition();
    }


    /// <summary>
    /// 改变邀请数量
    /// </summary>
    /// <param name="currentNumber"></param>
    public void ChangeInviteNumber(int currentNumber)
    {
        // The badge is hidden only at zero; any other value, negative included, keeps it visible,
        // and the text comes from UIUtil.IntToMax99String.
        Trans[numberSprite].gameObject.SetActive(currentNumber == 0 ? false : true);
        Trans[number].text = UIUtil.IntToMax99String(currentNumber);
    }
}
