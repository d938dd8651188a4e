/*
 * Fills one row of the alliance member list. InitView looks up the member at the row's index in
 * UnionMemberDataCenter, keeps it for the settings button, and shows the name, power, title and
 * online state. The settings button is hidden on the player's own row. On other rows, clicking it
 * sends the stored member with the show_set_union_member_wnd notification.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

/// <summary>
/// 联盟成员列表项
/// </summary>
public class UnionMemberItem : LoopItem
{
    /// <summary>
    /// Member shown by this row; it is replaced on each InitView and sent when the settings button
    /// is clicked.
    /// </summary>
    SoltaTo.PB.Proto.UnionMemberInfo itemMemberMsg;

	#region controls
    public const string iconFrameSpr = "iconFrameSpr";
    public const string iconSpr = "iconFrameSpr/iconSpr";
    public const string militarySpr = "militarySpr";
    public const string nameLbl = "nameLbl";
    public const string militaryLbl = "militarySpr/militaryLbl";
    public const string postLbl = "postLbl";
    public const string onLineLbl = "onLineLbl";
    public const string msgSetBtn = "memberSetBtn";
    
	#endregion
	
	#region init
    protected override void OnInit()
    {
        this.Trans.Init(new string[]{
			iconFrameSpr,iconSpr,militarySpr,nameLbl,militaryLbl,postLbl,onLineLbl,msgSetBtn
			});
		
		InitEvent();
	}

    private void InitEvent()
    {
        Trans[msgSetBtn].onClick = new EventDelegate.Callback(OnMemberMsg);
    }
	#endregion

    protected override void InitView(int index)
    {
        UnionMemberInfo info = Singleton<UnionMemberDataCenter>.Instance.GetMemberData(index);
        itemMemberMsg = info;
        Trans[nameLbl].text =string.Format("[B]{0}[-]",info.name);
        Trans[militaryLbl].text = DataUtil.NumberFormat(info.power);

        PostView(info.normal_grade);

        OnLineView(info.login_state,info.logout_time);
        // Compares the current user's ID with the row's member ID, so the button shows only on
        // other members' rows.
        if (Singleton<UserDataMgr>.Instance.UserID == itemMemberMsg.id)
        {
            Trans[msgSetBtn].activeSelf=false;
        }
        else
        {
            Trans[msgSetBtn].activeSelf=true;
        }
           
    }

    private void OnMemberMsg()
    {
        AppFacade.Instance.SendNotification<UnionMemberInfo>("show_set_union_member_wnd", itemMemberMsg);
    }


    #region Function
    /// <summary>
    /// Shows the configured title for grades R1 to R5 in brackets. Any other grade leaves the
    /// string empty, so the label reads "()".
    /// </summary>
    private void PostView(int grade)
    {
        string str = string.Empty;
        if (grade == (int)UnionRGrade.R5)
        {
            str = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R5];
        }
        else if (grade == (int)UnionRGrade.R4)
        {
            str = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R4];
        }
        else if (grade == (int)UnionRGrade.R3)
        {
            str = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R3];
        }
        else if (grade == (int)UnionRGrade.R2)
        {
            str = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R2];
        }
        else if (grade == (int)UnionRGrade.R1)
        {
            str = Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[(int)UnionRGrade.R1];
        }
        Trans[postLbl].text = string.Format("({0})", str);
    }
    /// <summary>
    /// Online rows clear the gray shader from the frame, icon and power sprites and color the
    /// status green. Offline rows gray those sprites and the name, title and status labels, and
    /// show the logout time converted by DataUtil.GetTimeConvert.
    /// </summary>
    private void OnLineView(bool online,int logoutTime)
    {
        if(online)
        {
            Color colorGray = Color.gray;
            Trans[onLineLbl].text = UIUtil.XLAT("Online", false, false);

            Trans[iconFrameSpr].shaderSprite.SetShader(null);
            Trans[iconSpr].shaderSprite.SetShader(null);
            Trans[militarySpr].shaderSprite.SetShader(null);
            Trans[onLineLbl].label.color = Color.green;
        }
        else
        {
            Trans[onLineLbl].text = DataUtil.GetTimeConvert(logoutTime);
            Trans[iconFrameSpr].shaderSprite.SetShader(Shader.Find("Hidden/Sprites/Gray"));
            Trans[iconSpr].shaderSprite.SetShader(Shader.Find("Hidden/Sprites/Gray"));
            Trans[militarySpr].shaderSprite.SetShader(Shader.Find("Hidden/Sprites/Gray"));

            Trans[nameLbl].label.color = Color.gray;
            Trans[postLbl].label.color = Color.gray;
            Trans[onLineLbl].label.color = Color.gray;
        }
    }
    #endregion
}
