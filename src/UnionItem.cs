/// <summary>
/// Row of the union search list: the union's name and its apply button (join when the union sets
/// no condition); subclasses override LDH to read their rows from another mediator's data holder.
/// </summary>
public class UnionItem : LoopItem
{
	//nameLbl
	protected const string nameLbl = "nameLbl";
	//applyBtn
	const string applyBtn = "applyBtn";
	//applyLbl
	const string applyLbl = "applyBtn/applyLbl";

	virtual protected LoopDataHolder<UnionItemVo> LDH
	{
		get { return BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance.Ldh; }
	}

	protected override void OnInit()
	{
		Trans.Init(new string[]{nameLbl, applyBtn, applyLbl});
		InitEvent();
	}

	void InitEvent()
	{
		Trans[applyBtn].onClick = OnApplyBtn;
	}

	void OnApplyBtn()
	{
		if (LDH.GetDataByIndex(Index).hasCondition)
			BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance.OnApplyBtn(Index);
		else
			BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance.OnJoinBtn(Index);
		// The mediator marks the union as waiting at once; the row shows it.
		InitView(Index);
	}

	protected override void InitView(int index)
	{
		UnionItemVo vo = ShowName(index);
		Trans[applyLbl].text = UIUtil.XLAT(vo.bWaite ? "WaitApproval" : vo.hasCondition ? "Apply" : "Join");
		UIUtil.SetBtnGray(Trans[applyBtn], vo.bWaite);
	}

	// The union's short name and name; the row's data for the rest.
	protected UnionItemVo ShowName(int index)
	{
		UnionItemVo vo = LDH.GetDataByIndex(index);
		Trans[nameLbl].text = string.Format("[B]({0}){1}[-]", vo.unionInfo.short_name, vo.unionInfo.name);
		return vo;
	}
}
