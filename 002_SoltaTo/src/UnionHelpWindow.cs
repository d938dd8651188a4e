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
    private const string noHelp = "noHelp";

    public LoopTool loopTool;

    protected override void OnInit()
    {
        Trans.Init(new[] { closeBtn, backBtn, titleSpr, scrollView, allHelpBtn, allHelpLbl, noHelp });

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
        int count = center.MyHelpInfoDic.Count + center.helpInfoDic.Count;
        Trans[noHelp].activeSelf = count == 0;
        // Only the other members' requests can be helped, so the button greys when there are none.
        UIUtil.SetBtnGray(Trans[allHelpBtn], center.helpInfoDic.Count == 0);
        loopTool.Init(count, null);
    }
}
