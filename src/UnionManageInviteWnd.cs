/*
 * Shows the alliance invite screen. The player types a name, and the search button broadcasts the
 * searchBtn key with the typed text. Results are then shown through a LoopTool list whose item
 * count arrives through Refresh or RefreshCur.
 */
using UnityEngine;
/// <summary>
/// 联盟邀请界面
/// </summary>
public class UnionManageInviteWnd: UIFullScreen
{
	#region controls

	public const string closeBtn = "Top/CloseButton";
	public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    private const string scrollView = "scrollViewBg/scrollView";
    private const string input = "SearchNode/input";
	private const string inputLabel = "SearchNode/input/inputLabel";
	private const string noPlayerLab = "noPlayerLab";

    public const string searchBtn = "SearchNode/searchBtn";

    public LoopTool loopTool;
	
	#endregion
	
	#region init
    protected override void OnInit()
    {
        this.Trans.Init(new string[]{
			closeBtn,backBtn,
			titleSpr,
            scrollView,
			input,
			inputLabel,
			noPlayerLab,
            searchBtn
		});

        // Found by path rather than through Trans, so the loopTool child must exist under the
        // scroll view when OnInit runs.
        loopTool = this.transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
		
		InitEvent();
	}

	private void Start(){
		SetTitleName(titleSpr, "LMyaoqingwanjia");
        this.Trans[searchBtn].label.text = UIUtil.XLAT("Search", false, false);
		this.Trans[inputLabel].label.text = UIUtil.XLAT("WriteName", false, false);
		this.Trans[noPlayerLab].text = UIUtil.XLAT("Union_no_player_tips", false, false);
	}
	
	private void InitEvent(){
		Trans[closeBtn].onClick = new EventDelegate.Callback(base.OnCloseBtnClick);
		Trans[backBtn].onClick =  new EventDelegate.Callback(base.OnBackBtnClick);
		// The input value is read at click time, so the search uses whatever text the field holds
		// then.
		Trans[searchBtn].onClick = delegate (){
            Broadcast<string>(searchBtn, Trans[input].input.value );
        };
	}

    public override void OnPreClose()
    {
        Broadcast(UIBase.PreClose);
    }
	#endregion

    #region api
    /// <summary>
    /// Rebuilds the list for a new result count. A count of 0 shows the empty-result label and also
    /// a message box with the same translated tip.
    /// </summary>
    public void Refresh(int count)
    {
        Trans[noPlayerLab].activeSelf = count == 0;
        if (count == 0)
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Union_no_player_tips", false, false), (byte)MessageBoxButton.OK_YES, string.Empty, string.Empty);
        }
        loopTool.Init(count);
        
    }

    /// <summary>
    /// Updates the list in place with a count, without Refresh's empty-result label and message
    /// box.
    /// </summary>
    public void RefreshCur(int count)
    {
        loopTool.Refresh(count);
    }
    #endregion
}
