/// <summary>
/// Reuses the union row's name but swaps its apply button for accept and refuse buttons on an
/// invitation row.
/// </summary>
public class UnionInviteItem : UnionItem
{
	const string receiveBtn = "receiveBtn";
	const string refuseBtn = "refuseBtn";

	protected override LoopDataHolder<UnionItemVo> LDH
	{
		get { return BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.Ldh; }
	}

	protected override void OnInit()
	{
		Trans.Init(new string[]{nameLbl, receiveBtn, refuseBtn});
		InitEvent();
	}

	void InitEvent()
	{
		Trans[receiveBtn].onClick = OnReceiveBtn;
		Trans[refuseBtn].onClick = OnRefuseBtn;
	}

	void OnReceiveBtn()
	{
		BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.OnRecvBtn(LDH.GetDataByIndex(Index).unionInfo.id, true);
	}

	void OnRefuseBtn()
	{
		BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.OnRefuseBtn(LDH.GetDataByIndex(Index).unionInfo.id, false);
	}

	protected override void InitView(int index)
	{
		ShowName(index);
	}
}
