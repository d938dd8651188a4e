/*
 * Full-screen new-player gift window. Start sets the texts and fills the grid with one pooled
 * NewGiftItem prefab per day, up to newGiftBagMax.maxNum. Closing returns those items to the pool
 * before broadcasting PreClose.
 */
using UnityEngine;

public class NewGiftBagWindow : UIFullScreen {
	const string Grid = "bgSpr/ScrollViewBg/ScrollView/Grid";
	const string closeBtn = "bgSpr/Top/CloseButton";
	const string NameLabel = "bgSpr/Top/NameLabel";
	const string BackButton = "bgSpr/Top/BackButton";
	const string explainLbl = "bgSpr/explainLbl";
	public NewGiftBagWindow () {
	}
	#region implemented abstract members of UIFullScreen
	
	protected override void OnInit ()
	{
		
		Trans.Init (new string[] {
			Grid,
			closeBtn,
			BackButton,
			NameLabel,
			explainLbl
		});
		
		
		InitEvent ();
	}
	
	private void Start(){
		SetTitleName(NameLabel,"xinshou");
		Trans [explainLbl].label.text = UIUtil.XLAT ("DailyRewardNote",false);
		ItemView();
	}
	
	private void InitEvent () {
		Trans[closeBtn].onClick = base.OnCloseBtnClick;
		Trans[BackButton].onClick = base.OnBackBtnClick;
	}
	
	public override void OnPreClose ()
	{
		ReleaseToPool ();
		Broadcast (PreClose);
	}
	#endregion
	
	public void ReleaseToPool(){
		UIUtil.ReleaseUIObj(Trans[Grid].transform,false);
	}
	public void ItemView( )
	{
		// Releasing first keeps a second call from stacking new rows on top of the old ones.
		// Reposition then lays out the grid.
		ReleaseToPool ();
		for(int i = 0;i < (int)newGiftBagMax.maxNum;i ++){
			AddItem(i);
		}
		Trans[Grid].grid.Reposition();
	}
	private void AddItem(int index){
		GameObject item = Singleton<ResourceMgr>.Instance.LoadObject ("Prefabs/UI/Panel/GiftBag/NewGiftItem", ResourceMgr.PoolType.ui);
		ComUtil.AttachIdentity(Trans[Grid].grid.transform,item.transform);
		// Position 0 maps to table row 1 inside NewGiftBagItem.UpdateView.
		ComUtil.GetSafeComponent<NewGiftBagItem>(item).UpdateView(index);
	}
}
