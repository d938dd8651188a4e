/*
 * Full-screen gift window that hosts the scrolling gift list. OnInit wires the close and back
 * buttons, and Start sets the title and hint text. Refresh and UpdateItem pass an item count to
 * the LoopTool under the scroll view.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class GiftBagMainWindow : UIFullScreen{
	const string scrollView = "bgTex/scrollView";
	const string loopTool = "bgTex/scrollView/loopTool";
	const string closeBtn = "bgTex/Top/CloseButton";
	const string NameLabel = "bgTex/Top/NameLabel";
	const string hintLbl = "bgTex/liftCurtainSpr/hintLbl";
	const string BackButton = "bgTex/Top/BackButton";

	public GiftBagMainWindow () {
	}
	
	#region implemented abstract members of UIFullScreen
	
	protected override void OnInit ()
	{
		Trans.Init (new string[] {
			scrollView,
			loopTool,
			closeBtn,
			BackButton,
			NameLabel,
			hintLbl
		});
		
		InitEvent ();
	}

	private void Start(){
		SetTitleName(NameLabel,"Gift");
		Trans [hintLbl].text = UIUtil.XLAT ("Gift_Txt01",false);
	}
	
	private void InitEvent () {
		Trans[closeBtn].onClick = base.OnCloseBtnClick;
		Trans[BackButton].onClick = base.OnBackBtnClick;
	}
	
	public override void OnPreClose ()
	{
	}
	#endregion
	/// <summary>
	/// Refresh calls LoopTool.Init with the count. UpdateItem calls LoopTool.Refresh with it
	/// instead.
	/// </summary>
	public void Refresh(int count)
	{
		Trans [loopTool].GetComponent<LoopTool> ().Init ( count);
	}

	public void UpdateItem(int count)
	{
		Trans [loopTool].GetComponent<LoopTool> ().Refresh (count);
	}
}
