/*
 * Full-screen alliance member list. It labels the four special officer slots and turns their
 * clicks into show_officer_wnd broadcasts that carry the ECustomerMember value as an int. It also
 * drives a LoopTool list whose length the caller supplies. The online button's tick sprite is the
 * sort switch: its handler broadcasts the tick state, flips the tick and refreshes the list from
 * UnionMemberDataCenter's count. Officer names and button availability are pushed in through the
 * Update methods, and the window keeps no member data of its own.
 */
using UnityEngine;
using Proto = SoltaTo.PB.Proto;
using Table = SoltaTo.PB.Table;


public class UnionMemberWindow : UIFullScreen
{
    /// <summary>
    /// Found by path in OnInit rather than registered with Trans, so Refresh and RefreshCur call it
    /// directly.
    /// </summary>
    public LoopTool loopTool;

    private const string titleLbl1 = "bgTex/officer/marsBtn/titleSpr/titleLbl1";
    private const string titleLbl2 = "bgTex/officer/diplomatisBtn/titleSpr/titleLbl2";
    private const string titleLbl3 = "bgTex/officer/tutorBtn/titleSpr/titleLbl3";
    private const string titleLbl4 = "bgTex/officer/recruitBtn/titleSpr/titleLbl4";

    private const string marsNameLbl = "bgTex/officer/marsBtn/marsNameLbl";      //战神名字
    private const string diplomatisNameLbl = "bgTex/officer/diplomatisBtn/diplomatisNameLbl";  //外交官名字
    private const string tutorNameLbl = "bgTex/officer/tutorBtn/tutorNameLbl";    //导师名字
    private const string recruitNameLbl = "bgTex/officer/recruitBtn/recruitNameLbl"; //招募官名字
    private const string onLineLbl = "bgTex/onLineBtn/onLineLbl";


    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";


    private const string marsBtn = "bgTex/officer/marsBtn";              //战神按钮
    private const string diplomatisBtn = "bgTex/officer/diplomatisBtn";  //外交官按钮
    private const string tutorBtn = "bgTex/officer/tutorBtn";            //导师按钮
    private const string recruitBtn = "bgTex/officer/recruitBtn";        //招募官按钮
    private const string onLineBtn = "bgTex/onLineBtn";                 //在线图标按钮

    private const string isOnLineSpr = "bgTex/onLineBtn/isOnLineSpr";
    private const string myScrollView = "bgTex/scrollView";  // 用来做滚动条的重置

    //消息
    public const string show_officer_wnd = "show_officer_wnd"; //任命官员弹窗
    public const string input_member_sort = "input_member_sort"; //添加排序条件

    protected override void OnInit()
    {
        // Registers each child path so the Trans[...] lookups below can reach it; the loopTool
        // child is fetched separately.
        Trans.Init(new[] {
            marsNameLbl, diplomatisNameLbl, tutorNameLbl, recruitNameLbl,
            closeBtn,BackButton,marsBtn, diplomatisBtn, tutorBtn, recruitBtn, onLineBtn, isOnLineSpr, myScrollView, NameLabel,
            titleLbl1,titleLbl2,titleLbl3,titleLbl4,onLineLbl
            });

        SetTitleName(NameLabel, "AllianceMember");

        loopTool = transform.Find("bgTex/scrollView/loopTool").GetComponent<LoopTool>();
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[onLineBtn].onClick = OnBtnMemberSort;

        Trans[marsBtn].onClick = OnBtnMarsBtn;
        Trans[diplomatisBtn].onClick = OnBtnDiplomatisWnd;
        Trans[tutorBtn].onClick = OnBtnTutorWnd;
        Trans[recruitBtn].onClick = OnBtnRecruitWnd;
    }
    private void Start()
    {
        Trans[titleLbl1].text = UIUtil.XLAT("WarGod");
        Trans[titleLbl2].text = UIUtil.XLAT("Diplomat");
        Trans[titleLbl3].text = UIUtil.XLAT("Tutor");
        Trans[titleLbl4].text = UIUtil.XLAT("RecruitmentOfficer");
        // Scrolls the member list back to its start each time the window starts.
        Trans[myScrollView].scrollView.ResetPosition();
        Trans[onLineLbl].text = UIUtil.XLAT("Online");
    }

    //--------------------------------------------------------------------------
    //                                  按钮工作
    //--------------------------------------------------------------------------
    protected void OnBtnMarsBtn()
    {
        // The officer kind is sent as its int value, not as the enum.
        Broadcast(show_officer_wnd, (int)ECustomerMember.mars);
    }
    protected void OnBtnDiplomatisWnd()
    {
        Broadcast(show_officer_wnd, (int)ECustomerMember.diplomatis);
    }
    protected void OnBtnTutorWnd()
    {
        Broadcast(show_officer_wnd, (int)ECustomerMember.tutor);
    }
    protected void OnBtnRecruitWnd()
    {
        Broadcast(show_officer_wnd, (int)ECustomerMember.recruit);
    }
    protected void OnBtnMemberSort()
    {
        // Sends the tick's state from before the flip. With the tick hidden, listeners get false
        // and the tick then becomes visible. The list is then refreshed in place with the
        // dictionary count, keeping the existing items rather than rebuilding them.
        Broadcast(input_member_sort, Trans[isOnLineSpr].activeSelf);
        UpdateSortTick(!Trans[isOnLineSpr].activeSelf);
        RefreshCur(Singleton<UnionMemberDataCenter>.Instance.DicCount());
    }
    /// <summary>
    /// Shows the tick for true and hides it for false, the same as assigning sortBool directly.
    /// </summary>
    public void UpdateSortTick(bool sortBool)
    {
        if (sortBool)
        {

            Trans[isOnLineSpr].activeSelf = true;
        }
        else
        {
            Trans[isOnLineSpr].activeSelf = false;
        }
    }


    //--------------------------------------------------------------------------
    //                                 刷新界面
    //--------------------------------------------------------------------------
    /// <summary>
    /// 刷新战神界面
    /// </summary>
    /// <param name="name"></param>
    public void UpdateMarsView(string name)
    {
        Trans[marsNameLbl].text = name;
    }
    /// <summary>
    /// 刷新外交官界面
    /// </summary>
    /// <param name="name"></param>
    public void UpdateDiplomatisView(string name)
    {
        Trans[diplomatisNameLbl].text = name;
    }

    /// <summary>
    /// 刷新导师界面
    /// </summary>
    /// <param name="name"></param>
    public void UpdateTutorView(string name)
    {
        Trans[tutorNameLbl].text = name;
    }

    /// <summary>
    /// 刷新招募官界面
    /// </summary>
    /// <param name="name"></param>
    public void UpdateRecruitView(string name)
    {
        Trans[recruitNameLbl].text = name;
    }

    /// <summary>
    /// 官员按钮的可用性
    /// </summary>
    /// <param name="officerBool"></param>
    public void UpdateOfficerBtn(bool officerBool)
    {
        // Only the colliders change, so the buttons keep their look but stop receiving clicks.
        Trans[marsBtn].boxcollider.enabled = officerBool;
        Trans[diplomatisBtn].boxcollider.enabled = officerBool;
        Trans[tutorBtn].boxcollider.enabled = officerBool;
        Trans[recruitBtn].boxcollider.enabled = officerBool;
    }

    /// <summary>
    /// Init rebuilds the list for count entries, while RefreshCur calls Refresh on the existing
    /// LoopTool; both pass a null callback.
    /// </summary>
    public void Refresh(int count)
    {
        loopTool.Init(count, null);
    }

    public void RefreshCur(int count)
    {
        loopTool.Refresh(count, null);
    }

    /// <summary>
    /// 没有特殊身份玩家，初始化文字
    /// </summary>
    public void StartSpecialGradeView()
    {
        // Writes the same localized placeholder into all four officer name labels, for the state
        // where no special officer is set.
        UpdateMarsView(UIUtil.XLAT("NoSetUpPlayer"));
        UpdateDiplomatisView(UIUtil.XLAT("NoSetUpPlayer"));
        UpdateTutorView(UIUtil.XLAT("NoSetUpPlayer"));
        UpdateRecruitView(UIUtil.XLAT("NoSetUpPlayer"));
       
    }

    /// <summary>
    /// 在线排序开关
    /// </summary>
    /// <returns></returns>
    public bool GetOnLineSprEnable()
    {
        // Returns the inverse of the tick's visibility: true while the tick is hidden.
        return !Trans[isOnLineSpr].activeSelf;
    }

}
