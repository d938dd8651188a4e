/*
 * Popup menu of up to four chat actions shown beside a clicked point. InitView places the arrow
 * and button grid, then SetBtns picks which buttons and labels appear for the show type. Each
 * click broadcasts an action name and closes the popup through UIMgr. isFriend, set in SetBtns,
 * changes what the third button sends.
 */
using UnityEngine;

public class ChatFuncBtns : UIPopup {

	string[] btnNames;
	const string grid = "grid";
	const string btn1 = "grid/btn1";
	const string btn2 = "grid/btn2";
	const string btn3 = "grid/btn3";
	const string btn4 = "grid/btn4";
	const string btn1Label = "grid/btn1/Label_1";
	const string btn2Label = "grid/btn2/Label_2";
	const string btn3Label = "grid/btn3/Label_3";
	const string btn4Label = "grid/btn4/Label_4";
	const string jian = "jian";
	public const string copy = "copy";
	public const string sendMail = "sendMail";
	public const string addFriend = "addFriend";
	public const string pullBlack = "pullBlack";

    /// <summary>
    /// 是不是好友
    /// </summary>
    private bool isFriend = false; 

	public ChatFuncBtns () {
	}

	protected override void OnInit () {
		Trans.Init (new string[] { grid, btn1, btn2, btn3,btn4, jian, btn1Label, btn2Label, btn3Label,btn4Label });

		btnNames = new string[]{
			UIUtil.XLAT("Copy"),
			UIUtil.XLAT("SendEmail"),
			UIUtil.XLAT("AddFriend"),
			UIUtil.XLAT("Blacklist"),
		};

		UITransContainer utc = Trans;

		utc[btn1].onClick = OnBtnClick_1;
		utc[btn2].onClick = OnBtnClick_2;
		utc[btn3].onClick = OnBtnClick_3;
		utc[btn4].onClick = OnBtnClick_4;

	}

	void OnBtnClick_1 () {
		Broadcast (copy);
		ActiveClose ();
	}
	void OnBtnClick_2 () {
		Broadcast (sendMail);
		ActiveClose ();
	}
	/// <summary>
	/// In Friend mode this button carries the blacklist label, so it sends pullBlack instead of
	/// addFriend.
	/// </summary>
	void OnBtnClick_3 () {
        ActiveClose();
        if (isFriend) {
            Broadcast(pullBlack);
        }else { 
		    Broadcast (addFriend);
        }
	}
	void OnBtnClick_4 () {
		Broadcast (pullBlack);
		ActiveClose ();
	}

	/// <summary>
	/// Friend and Self only hide buttons and never reactivate them; the Default branch is the one
	/// that sets all four active. Self keeps only the copy button.
	/// </summary>
	public void SetBtns (int type) {
        isFriend = type == (int)ChatFuncBtnsMediator.BtnsShowType.Friend;

		UITransContainer utc = Trans;

		if (type == (int)ChatFuncBtnsMediator.BtnsShowType.Default) {
			for (int i = 0; i < 4; i++) {
				UITransform t = utc[string.Format("grid/btn{0}",i + 1)]; 
				t.activeSelf = true;
			}
			utc[btn1Label].text = btnNames [0];
			utc[btn2Label].text = btnNames [1];
			utc[btn3Label].text = btnNames [2];
			utc[btn4Label].text = btnNames [3];
		} else if (type == (int)ChatFuncBtnsMediator.BtnsShowType.Friend) {
			utc[btn1Label].text = btnNames [0];
			utc[btn2Label].text = btnNames [1];
			utc[btn3Label].text = btnNames [3];

			utc [btn4].activeSelf = false;
		} else if (type == (int)ChatFuncBtnsMediator.BtnsShowType.Self) {
			utc [btn2].activeSelf = false;
			utc [btn3].activeSelf = false;
			utc [btn4].activeSelf = false;
		}
		utc [grid].grid.Reposition ();
	}

	public void InitView (ChatFuncBtnsMediator.BtnsShowType showType, Vector3 worldPos, bool up) {
        UITransContainer utc = Trans;
        Vector3 orgLocalPos = Vector3.zero;
		// The arrow moves to the clicked point in its parent's local space.
		orgLocalPos = utc [jian].transform.parent.InverseTransformPoint (worldPos);
		utc [jian].transform.localPosition = orgLocalPos; 
		// A y scale of -1 flips the arrow when the menu opens below the point.
		utc [jian].transform.localScale = up ? Vector3.one : new Vector3 (1, -1, 1);
		// Self menus are anchored at their right edge and others at their left.
		utc [grid].grid.pivot = showType == ChatFuncBtnsMediator.BtnsShowType.Self ? UIWidget.Pivot.Right : UIWidget.Pivot.Left;

		Vector3 gridLocalPos = orgLocalPos;
		// The grid centre sits the arrow height plus half the grid height away; an arrow of 20 and
		// a grid of 60 give an offset of 50, added when up and subtracted when down.
		float gridOffsetY = utc [jian].widget.height + utc [grid].widget.height * 0.5f;
		gridLocalPos.y += up ? gridOffsetY : -gridOffsetY;
		utc [grid].transform.localPosition = gridLocalPos;
		SetBtns ((int)showType);
	}

	public  void ActiveClose () {
		Singleton<UIMgr>.Instance.PopUI(this,UIMgr.Layer.UI);
	}
}
