/*
 * Display data for one quick buy-and-use row, built from a ResSupplyItemVO.
 */
using SoltaTo.PB.Table;
public class QuickBuyUseVO
{
	public ItemPB ItemInfo
	{
		get;
		set;
	}

	public string desc
	{
		get;
		set;
	}

	public int quantity
	{
		get;
		set;
	}

	public int Sold
	{
		get;
		set;
	}

	public int PurchaseType
	{
		get;
		set;
	}

	public ResSupplyItemVO resSupplyItemVO
	{
		get;
		set;
	}

	public QuickBuyUseVO()
	{
	}

	/// <summary>
	/// PurchaseType and Sold are not set here.
	/// </summary>
	public QuickBuyUseVO(ResSupplyItemVO vo)
	{
		this.ItemInfo = vo.ItemInfo;
		this.desc = UIUtil.XLAT(vo.ItemInfo.Txt, false, false);
		this.quantity = vo.ItemNum;
		this.resSupplyItemVO = vo;
	}

	/// <summary>
	/// Copies only quantity and returns this for chaining.
	/// </summary>
	public QuickBuyUseVO AssignWithOwnItem(QuickBuyUseVO vo)
	{
		this.quantity = vo.quantity;
		return this;
	}
}
