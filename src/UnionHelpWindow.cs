/*
 * Shows the guild help list. UpdateItem sizes the loop list as the player's own request count plus
 * the members' count, and each UnionHelpItem row picks its source by index. Close and back use the
 * base handlers, while the help-all button and closing only broadcast a message for a listener to
 * handle.
 */
using UnityEngine;

/// <summary>
/// The guild's help requests: the player's own first, then the other members' (UnionMemberDataCenter).
/// </summary>
public class UnionHelpWindow : UIFullScreen
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    private const string scrollView = "scrollViewBg/scrollView";
    public const string allHelpBtn = "allHelpBtn";
    private const string allHelpLbl = "allHelpBtn/allHelpLbl";

    public LoopTool loopTool;

    protected override void OnInit()
    {
        Trans.Init(new[] { closeBtn, backBtn, titleSpr, scrollView, allHelpBtn, allHelpLbl });

        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[allHelpBtn].onClick = () => Broadcast("all_help");
    }

    private void Start()
    {
        SetTitleName(titleSpr, "AllianceToHelp");
        Trans[allHelpLbl].text = UIUtil.XLAT("HelpAll");
        UpdateItem();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void UpdateItem()
    {
        var center = Singleton<UnionMemberDataCenter>.Instance;
        // With 2 own requests and 5 from members, 7 rows are built; call this again after either
        // dictionary changes so the row count matches.
        loopTool.Init(center.MyHelpInfoDic.Count + center.helpInfoDic.Count, null);
    }
}
