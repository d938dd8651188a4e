/*
 * Fills one row of the guild help list from UnionMemberDataCenter, choosing the player's own
 * requests or the members' by row index. The help button stores the row's user and building ids in
 * the data center before sending the help request.
 */
using SoltaTo.PB.Proto;

/// <summary>
/// 联盟帮助列表项: the player's own requests first, with no help button, then the members'.
/// </summary>
public class UnionHelpItem : LoopItem
{
    UnionHelpPack helpInfo;

	#region controls
    public const string nameLbl = "nameLbl";
    public const string helpBtn = "helpBtn";
	#endregion

	#region init
    protected override void OnInit()
    {
        this.Trans.Init(new string[]{ nameLbl, helpBtn });

        InitEvent();
    }

    private void InitEvent()
    {
        Trans[helpBtn].onClick = new EventDelegate.Callback(OnHelp);
    }
	#endregion

    protected override void InitView(int index)
    {
        UnionMemberDataCenter center = Singleton<UnionMemberDataCenter>.Instance;
        // With 2 own requests, indexes up to 2 go to GetMyHelpInfo and 3 onward to GetHelpInfo,
        // which receives the index unshifted; only the members' rows show the button.
        bool mine = index <= center.MyHelpInfoDic.Count;
        helpInfo = mine ? center.GetMyHelpInfo(index) : center.GetHelpInfo(index);
        Trans[nameLbl].text = string.Format("[B]{0}[-]", helpInfo.player_name);
        Trans[helpBtn].activeSelf = !mine;
    }

    private void OnHelp()
    {
        // The answer removes the request kept under these two.
        Singleton<UnionMemberDataCenter>.Instance.userId = helpInfo.user_id;
        Singleton<UnionMemberDataCenter>.Instance.buildId = helpInfo.build_id;
        BaseProxy<UnionProxy>.Instance.SendHelpMemberReq(helpInfo.user_id, helpInfo.build_id);
    }
}
