/*
 * Full-screen window for union join requests, with close and back buttons, a localized title and a
 * LoopTool list rebuilt through Refresh.
 */
using UnityEngine;

public class UnionApproveMemberWnd : UIFullScreen
{
	public const string closeBtn = "Top/CloseButton";
	public const string backBtn = "Top/BackButton";
	public const string titleSpr = "Top/NameLabel";

	public  LoopTool loopTool;

	protected override void OnInit()
	{
		Trans.Init(closeBtn,backBtn,titleSpr);
		InitEvent();
		loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
	}
	
	void InitEvent()
	{
		Trans[closeBtn].onClick = OnCloseBtnClick;
		Trans[backBtn].onClick = OnBackBtnClick;
	}

	void Start()
	{
		SetTitleName(titleSpr,"LMshenqing");
	}

	public override void OnPreClose()
	{
		Broadcast(PreClose);
	}

	/// <summary>
	/// Count is the number of request rows LoopTool creates.
	/// </summary>
	public void Refresh(int count)
	{
		loopTool.Init(count);
	}
}
