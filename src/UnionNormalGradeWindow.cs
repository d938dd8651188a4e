/*
 * Popup for appointing a member to one of the regular alliance grades. Each of the five buttons
 * only broadcasts its own message name, from transfer_leader down to member. Whoever handles those
 * messages calls the Reveal and Gray pairs to enable or gray each button. Labels show grade names
 * from UnionDataMgr.UnionNormalGradeCall, and UpdateLabel adds current and maximum counts, so it
 * has to be called again whenever member counts change.
 */
using UnityEngine;
using Table = SoltaTo.PB.Table;
using Proto = SoltaTo.PB.Proto;
using SoltaTo;

/// <summary>
/// 常规官员任命界面
/// </summary>
public class UnionNormalGradeWindow : UIPopup 
{
    /// <summary>
    /// Paths of the five grade buttons, from leader transfer down to ordinary member; the label
    /// paths below are their children.
    /// </summary>
    private const string transferLeaderBtn = "bgSpr/transferLeaderBtn";
    private const string deputyLeaderBtn = "bgSpr/deputyLeaderBtn";
    private const string elderBtn = "bgSpr/elderBtn";
    private const string eliteBtn = "bgSpr/eliteBtn";
    private const string memberBtn = "bgSpr/memberBtn";

    //按钮文字
    private const string transferLeaderLbl = "bgSpr/transferLeaderBtn/transferLeaderLbl";
    private const string deputyLeaderLbl = "bgSpr/deputyLeaderBtn/deputyLeaderLbl";
    private const string elderLbl = "bgSpr/elderBtn/elderLbl";
    private const string eliteLbl = "bgSpr/eliteBtn/eliteLbl";
    private const string memberLbl = "bgSpr/memberBtn/memberLbl";

    /// <summary>
    /// Public so code outside the popup can refer to the same message strings that the button
    /// handlers broadcast.
    /// </summary>
    public const string transfer_leader = "transfer_leader";
    public const string deputy_leader = "deputy_leader";
    public const string elder = "elder";
    public const string elite = "elite";
    public const string member = "member";

    protected override void OnInit()
    {
        Trans.Init(new[] {
            transferLeaderBtn, deputyLeaderBtn, elderBtn,eliteBtn,memberBtn,
            transferLeaderLbl,deputyLeaderLbl,elderLbl,eliteLbl,memberLbl});

        Trans[transferLeaderBtn].onClick = OnBtnTransferLeader; ;
        Trans[deputyLeaderBtn].onClick = OnBtnDeputyLeader;
        Trans[elderBtn].onClick = OnBtnElder;
        Trans[eliteBtn].onClick = OnBtnElite;
        Trans[memberBtn].onClick = OnBtnMember; 
        // Only the transfer label is filled at init, from the R5 grade name followed by the
        // localized Transfer word; the other four labels stay unset until UpdateLabel runs.
        Trans[transferLeaderLbl].text = string.Format("[B]{0}{1}[-]", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R5],UIUtil.XLAT("Transfer"));
    }

    /// <summary>
    /// 外部调用，预执行动画
    /// </summary>
    public override void OnPreClose()
    {
        // Base close handling runs before the PreClose broadcast.
        base.OnPreClose();
        Broadcast(PreClose);
    }

    //--------------------------------------------------------------------------
    //                                 按钮工作
    //--------------------------------------------------------------------------
    protected void OnBtnTransferLeader()
    {
        // Sends the message with no argument; the popup itself holds no target member.
        Broadcast(transfer_leader);
    }
    protected void OnBtnDeputyLeader()
    {
        Broadcast(deputy_leader);
    }
    protected void OnBtnElder()
    {
        Broadcast(elder);
    }
    protected void OnBtnElite()
    {
        Broadcast(elite);
    }
    protected void OnBtnMember()
    {
        Broadcast(member);
    }

    //--------------------------------------------------------------------------
    //                        刷新按钮界面(解锁和j禁用)
    //--------------------------------------------------------------------------

    /// <summary>
    /// 解锁转让霸主  
    /// </summary>
    public void RevealTransferLeaderView()
    {
        // SetButtonGray with false restores the normal look; each matching Gray method passes true
        // for the same button.
        UIUtil.SetButtonGray(Trans[transferLeaderBtn], false);
    }
    /// <summary>
    /// 禁用转让霸主
    /// </summary>
    public void GrayTransferLeaderView()
    {
        UIUtil.SetButtonGray(Trans[transferLeaderBtn], true);
    }
    /// <summary>
    /// 解锁副霸主  
    /// </summary>
    public void RevealDeputyLaderView()
    {
        UIUtil.SetButtonGray(Trans[deputyLeaderBtn], false);
    }
    /// <summary>
    /// 禁用副霸主
    /// </summary>
    public void GrayDeputyLeaderView()
    {
        UIUtil.SetButtonGray(Trans[deputyLeaderBtn], true);
    }
    /// <summary>
    /// 解锁长老  
    /// </summary>
    public void RevealElderView()
    {
        UIUtil.SetButtonGray(Trans[elderBtn], false);
    }
    /// <summary>
    /// 禁用长老
    /// </summary>
    public void GrayElderView()
    {
        UIUtil.SetButtonGray(Trans[elderBtn], true);
    }
    /// <summary>
    /// 解锁精英  
    /// </summary>
    public void ReveaEliteView()
    {
        UIUtil.SetButtonGray(Trans[eliteBtn], false);
    }
    /// <summary>
    /// 禁用精英
    /// </summary>
    public void GrayEliteView()
    {
        UIUtil.SetButtonGray(Trans[eliteBtn], true);
    }
    /// <summary>
    /// 解锁成员  
    /// </summary>
    public void ReveaMemberView()
    {
        UIUtil.SetButtonGray(Trans[memberBtn], false);
    }
    /// <summary>
    /// 禁用成员
    /// </summary>
    public void GrayMemberView()
    {
        UIUtil.SetButtonGray(Trans[memberBtn], true);
    }

    /// <summary>
    ///  UpdateLabel
    /// </summary>
    public void UpdateLabel()
    {
        // Each label reads the grade name, the current count from UnionMemberDataCenter and the
        // limit from UnionGradeNum, all indexed by the grade's int value. For example, name Elder,
        // R3Num 2 and limit 5 give [B]Elder(2/5[-]), with the closing tag inside the parentheses.
        Trans[deputyLeaderLbl].text = string.Format("[B]{0}({1}/{2}[-])", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R4],Singleton<UnionMemberDataCenter>.Instance.R4Num,Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R4]);
        Trans[elderLbl].text = string.Format("[B]{0}({1}/{2}[-])", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R3],Singleton<UnionMemberDataCenter>.Instance.R3Num,Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R3]);
        Trans[eliteLbl].text = string.Format("[B]{0}({1}/{2}[-])", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R2],Singleton<UnionMemberDataCenter>.Instance.R2Num,Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R2]);
        // R1 is the ordinary member grade, so the member button shows the R1 count against the R1
        // limit.
        Trans[memberLbl].text = string.Format("[B]{0}({1}/{2}[-])", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R1], Singleton<UnionMemberDataCenter>.Instance.R1Num, Singleton<UnionDataMgr>.Instance.UnionGradeNum[(int)UnionRGrade.R1]);
    }
}
