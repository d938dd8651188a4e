/*
 * Full-screen permission editor with two tabs, one for regular grade permissions and one for
 * special officer permissions, each backed by its own LoopTool. The window labels the columns and
 * tabs and passes the single edit button's click on as modification_permisssion. It shows whatever
 * mode the listener sets through UpdateModificationView or GrayModificationBtn. Rows fill
 * themselves, so the window's only part in the data is the count passed to Refresh.
 */
using Proto = SoltaTo.PB.Proto;
using Table = SoltaTo.PB.Table;
using UnityEngine;

//--------------------------------------------------------------------------
//                                 联盟权限
//--------------------------------------------------------------------------
/// <summary>
/// 权限管理界面
/// </summary>
public class UnionPermissionWindow : UIFullScreen
{
    /// <summary>
    /// Looked up by path in OnInit rather than through Trans; Refresh fills both lists together.
    /// </summary>
    private LoopTool CommomloopTool;          //常规权限表
    private LoopTool SpecialLoopTool;         //特殊权限表

    private const string leftTab = "bgTex/titlesToggle";   //常规权限toggle
    private const string rightTab = "bgTex/titlesToggle1";  //特殊权限toggle

    private const string normalLbl = "bgTex/titlesToggle/normalLbl";    //常规权限文字
    private const string specialLbl = "bgTex/titlesToggle1/specialLbl"; //特殊权限文字

    private const string R4Lbl = "bgTex/commonTitlesSpr/cashingBgSpr/labelR4";  //R4标签
    private const string R3Lbl = "bgTex/commonTitlesSpr/cashingBgSpr/labelR3";  //R3标签
    private const string R2Lbl = "bgTex/commonTitlesSpr/cashingBgSpr/labelR2";  //R2标签
    private const string R1Lbl = "bgTex/commonTitlesSpr/cashingBgSpr/labelR1";  //R1标签

    private const string marsLbl = "bgTex/specialTitlesSpr/cashingBgSpr/label4";    //战神标签
    private const string diplomatisLbl = "bgTex/specialTitlesSpr/cashingBgSpr/label3";  //外交官标签
    private const string tutorLbl = "bgTex/specialTitlesSpr/cashingBgSpr/label2";       //导师标签
    private const string recruitLbl = "bgTex/specialTitlesSpr/cashingBgSpr/label1";     //招手官标签

    private const string modificationLbl = "bgTex/fenGeSpr/modificationBtn/modificationLbl";    //撤销确认按钮标签

    private const string normalbl = "bgTex/commonTitlesSpr/cashingBgSpr/Label"; //常规权限标签
    private const string speciallbl = "bgTex/specialTitlesSpr/cashingBgSpr/Label"; //特殊权限

    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string modificationBtn = "bgTex/fenGeSpr/modificationBtn";
    private const string normalScrollView = "bgTex/commonTitlesSpr/scrollView"; //常规权限
    private const string specialScrollView = "bgTex/specialTitlesSpr/scrollView"; //特殊权限

    /// <summary>
    /// The constant's name and its string value differ, so the constant is the reliable way to
    /// refer to this message.
    /// </summary>
    public const string modification_permisssion = "modification_titles";

    protected override void OnInit()
    {
        // Every path read through Trans below appears here, grouped as regular headers, special
        // headers, edit button text, top bar and tabs.
        Trans.Init(new[] {  R4Lbl, R3Lbl, R2Lbl, R1Lbl,     //常规部分
                          marsLbl, diplomatisLbl, tutorLbl, recruitLbl, //特殊部分
                          modificationLbl,                  //进入授权中文字
                          closeBtn,BackButton,modificationBtn,NameLabel,
                          normalLbl,specialLbl ,leftTab,rightTab,                                //常规权限标签
                          normalbl,speciallbl,

        });
        CommomloopTool = transform.Find("bgTex/commonTitlesSpr/scrollView/loopTool").GetComponent<LoopTool>();
        SpecialLoopTool = transform.Find("bgTex/specialTitlesSpr/scrollView/loopTool").GetComponent<LoopTool>();
       

       
        InitEvent();

    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[modificationBtn].onClick = OnBtnModification;
        UIUtil.SetToggleLabelGraySwitch(Trans[leftTab]);
        UIUtil.SetToggleLabelGraySwitch(Trans[rightTab]);
    }

    private void Start()
    {
        SetTitleName(NameLabel, "AlliancePermission");
        Trans[normalLbl].text = UIUtil.XLAT("NormalPermission", true, true);
        Trans[specialLbl].text = UIUtil.XLAT("SpecialPermission", true, true);
        // Regular column headers take the alliance's own grade names, while the special headers
        // below use fixed localized keys.
        Trans[R4Lbl].label.text = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R4];
        Trans[R3Lbl].label.text = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R3];
        Trans[R2Lbl].label.text = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R2];
        Trans[R1Lbl].label.text = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R1];
        Trans[marsLbl].label.text = UIUtil.XLAT("WarGod");
        Trans[diplomatisLbl].label.text = UIUtil.XLAT("Diplomat");
        Trans[tutorLbl].label.text = UIUtil.XLAT("Tutor");
        Trans[recruitLbl].label.text = UIUtil.XLAT("RecruitmentOfficer");
        // Both tables' corner labels show the same AlliancePermission text.
        Trans[speciallbl].label.text = UIUtil.XLAT("AlliancePermission", false, true);
        Trans[normalbl].label.text = UIUtil.XLAT("AlliancePermission", false, true);
        // Turning off cullWhileDragging on both panels keeps rows from being culled while the
        // lists are dragged.
        Trans[normalScrollView].panel.cullWhileDragging = false;
        Trans[specialScrollView].panel.cullWhileDragging = false;
    }


    //--------------------------------------------------------------------------
    //                                 按钮工作
    //--------------------------------------------------------------------------
    protected void OnBtnModification()
    {
        // Sends no argument; this window does not track which mode the click belongs to.
        Broadcast(modification_permisssion);
    }

    //--------------------------------------------------------------------------
    //                                 刷新界面
    //--------------------------------------------------------------------------
    /// <summary>
    /// 刷新进入授权界面
    /// </summary>
    /// <param name="boo"></param>
    public void UpdateModificationView(bool boo)
    {
        // true shows the ModifyPermissions text and false shows the ConfirmTheChanges text.
        if (boo)
        {
            Trans[modificationLbl].text = UIUtil.XLAT("ModifyPermissions", true, false);
        }
        else
        {
            Trans[modificationLbl].text = UIUtil.XLAT("ConfirmTheChanges", true, false);
           
        }
    }

    /// <summary>
    /// 灰化按钮
    /// </summary>
    public void GrayModificationBtn()
    {
        // Replaces the label with the no-rights text and grays the button through
        // UIUtil.SetButtonGray.
        Trans[modificationLbl].text = UIUtil.XLAT("NoModificationRights", true, false);
        UIUtil.SetButtonGray(Trans[modificationBtn], true);
    }




    /// <summary>
    /// Both lists get the same row count, and Init rebuilds them rather than refreshing in place;
    /// each row picks its table from its own object name.
    /// </summary>
    public void Refresh(int count)
    {
        CommomloopTool.Init(count, null);
        SpecialLoopTool.Init(count, null);
    }
}
