/*
 * Renders one row of the quick buy-and-use list from a QuickBuyUseVO and routes its three buttons
 * to other windows through notifications. UpdateInfo fills in the name, description, icon and
 * owned count, then picks a mode: owned items get Use, and unowned ones get Buy or Buy-and-Use
 * depending on PurchaseType. EnableBtn shows only that mode's button and writes its gold price.
 * The click handlers read the VO kept by the last UpdateInfo, so they only log an error until it
 * has run.
 */
using System;
using UnityEngine;
public class QuickBuyUseItem : LoopItem
{
	/// <summary>
	/// The values are used as indexes into the button array in EnableBtn, so their order must stay
	/// USE, BUY, BUY_USE to match it.
	/// </summary>
	public enum QuickBuyUseType
	{
		USE,
		BUY,
		BUY_USE
	}

	private const string BtnUse = "ItemUpper/BtnUse";

	private const string BtnBuy = "ItemUpper/BtnBuy";

	private const string BtnBuyUse = "ItemUpper/BtnBuyUse";

	private const string BtnUseLabel = "ItemUpper/BtnUse/Label";

	private const string BtnBuyNum = "ItemUpper/BtnBuy/Num";

	private const string BtnBuyUseNum = "ItemUpper/BtnBuyUse/Num";

	private const string BtnBuyUseTip = "ItemUpper/BtnBuyUse/TIP";

	private const string ItemIcon = "ItemUpper/ItemIcon";

	private const string ItemQuality = "ItemUpper/ItemIcon/QualityBg";

	private const string ItemNum = "ItemUpper/ItemIcon/Num";

	private const string ItemName = "ItemUpper/ItemName";

	private const string ItemDesc = "ItemUpper/Desc";

	public Callback<string> OnFolderLower
	{
		get;
		set;
	}

	protected override void OnInit()
	{
		base.OnInit();
		// Every path read later through Trans is registered here; InitEvent must run after this
		// because it indexes Trans by these paths.
		this.Trans.Init(new string[]
		{
			"ItemUpper/BtnUse",
			"ItemUpper/BtnBuy",
			"ItemUpper/BtnBuyUse",
			"ItemUpper/BtnUse/Label",
			"ItemUpper/BtnBuy/Num",
			"ItemUpper/BtnBuyUse/Num",
			"ItemUpper/BtnBuyUse/TIP",
			"ItemUpper/ItemIcon",
			"ItemUpper/ItemIcon/QualityBg",
			"ItemUpper/ItemIcon/Num",
			"ItemUpper/ItemName",
			"ItemUpper/Desc"
		});
		this.InitEvent();
	}

	private void InitEvent()
	{
		this.Trans["ItemUpper/BtnBuy"].onClick = new EventDelegate.Callback(this.OnBuyClick);
		this.Trans["ItemUpper/BtnUse"].onClick = new EventDelegate.Callback(this.OnUseClick);
		this.Trans["ItemUpper/BtnBuyUse"].onClick = new EventDelegate.Callback(this.OnBuyUseClick);
	}
	private new void Start()
	{
	}

	private int ser_id = -1;

	/// <summary>
	/// Set by UpdateInfo and read by EnableBtn and by each click handler.
	/// </summary>
	private QuickBuyUseVO quickVO;

	public void UpdateInfo(QuickBuyUseVO vo)
	{
		this.quickVO = vo;
		this.Trans["ItemUpper/ItemName"].label.text = UIUtil.XLAT(vo.ItemInfo.Name, true, false);
		this.Trans["ItemUpper/Desc"].label.text = vo.desc;
		this.Trans["ItemUpper/ItemIcon/QualityBg"].spriteName = DataUtil.GetPropQualityName(vo.ItemInfo.Quality, false);
		this.Trans["ItemUpper/ItemIcon"].spriteName = vo.ItemInfo.Icon;
		QuickBuyUseItem.QuickBuyUseType quickBuyUseType;
		// Example: quantity 3 shows the count badge and the Use button; quantity 0 with
		// PurchaseType 1 hides the badge and shows Buy.
		if (vo.quantity == 0)
		{
			this.Trans["ItemUpper/ItemIcon/Num"].activeSelf = false;
			if (vo.PurchaseType == 1)
			{
				quickBuyUseType = QuickBuyUseItem.QuickBuyUseType.BUY;
			}
			else
			{
				// Any PurchaseType other than 1 or 2 logs and returns before EnableBtn, leaving
				// the buttons as a previous UpdateInfo set them.
				if (vo.PurchaseType != 2)
				{
					Debuger.LogError(string.Format("QuickBuyUseItem UpdateInfo unexpected QuickBuyUseType:{0}", vo.PurchaseType), new object[0]);
					return;
				}
				quickBuyUseType = QuickBuyUseItem.QuickBuyUseType.BUY_USE;
			}
		}
		else
		{
			this.Trans["ItemUpper/ItemIcon/Num"].activeSelf = true;
			this.Trans["ItemUpper/ItemIcon/Num"].text = vo.quantity.ToString();
			quickBuyUseType = QuickBuyUseItem.QuickBuyUseType.USE;
		}
		this.EnableBtn(quickBuyUseType);
	}

	private void EnableBtn(QuickBuyUseItem.QuickBuyUseType t)
	{
		string[] btns = new string[]
		{
			"ItemUpper/BtnUse",
			"ItemUpper/BtnBuy",
			"ItemUpper/BtnBuyUse"
		};
		// The enum value is the index of the one button to show; for example BUY is 1, which
		// selects ItemUpper/BtnBuy, and the other two are hidden.
		int num = (int)t;
		if (num >= btns.Length)
		{
			Debuger.LogError(string.Format("QuikBuyUseItem EnableBtn:{0} exceeds Btns length:{1}", num, btns.Length), new object[0]);
			return;
		}
		for (int i = 0; i < btns.Length; i++)
		{
			string key = btns[i];
			bool shown = num == i;
			this.Trans[key].activeSelf = shown;
			if (shown)
			{
				// Only the shown button gets a price; USE has no price label, so it falls through
				// the switch.
				switch (t)
				{
				case QuickBuyUseItem.QuickBuyUseType.BUY:
					this.Trans["ItemUpper/BtnBuy/Num"].text = DataUtil.NumberFormat(this.quickVO.resSupplyItemVO.Gold);
					break;
				case QuickBuyUseItem.QuickBuyUseType.BUY_USE:
					this.Trans["ItemUpper/BtnBuyUse/Num"].text = DataUtil.NumberFormat(this.quickVO.resSupplyItemVO.Gold);
					break;
				}
			}
		}
	}

	private void Reposition()
	{
	}

	private void OnBuyClick()
	{
		if (this.quickVO == null || this.quickVO.ItemInfo == null)
		{
			Debuger.LogError("QuickBuyUseItem OnBuyClick quickVO is null or quickVO.ItemInfo is null!", new object[0]);
			return;
		}
		// Sends the item's shop ID to the shop buy window; the second argument is passed as true.
		AppFacade.Instance.SendNotification<int, bool>("ShowShopBuyItem", this.quickVO.ItemInfo.ShopID, true);
	}

	private void OnUseClick()
	{
		// Use needs the first entry of the item's Params.Items, whose Count is sent along with the
		// item ID.
		if (this.quickVO == null || this.quickVO.ItemInfo == null || this.quickVO.ItemInfo.Params == null || this.quickVO.ItemInfo.Params.Items == null || this.quickVO.ItemInfo.Params.Items.Count <= 0 || this.quickVO.ItemInfo.Params.Items[0] == null)
		{
			Debuger.LogError("QuickBuyUseItem OnUseClick quickVO.ItemInfo.Params.Items[0] is null!", new object[0]);
			return;
		}
		AppFacade.Instance.SendNotification<int, int>("ShowBagUseItemWindow", this.quickVO.ItemInfo.ID, this.quickVO.ItemInfo.Params.Items[0].Count);
	}

	private void OnBuyUseClick()
	{
		if (this.quickVO == null || this.quickVO.resSupplyItemVO == null)
		{
			Debuger.LogError("QuickBuyUseItem OnBuyUseClick quickVO is null or quickVO.resSupplyItemVO is null!", new object[0]);
			return;
		}
		// Buy-and-Use hands over the whole supply VO rather than an ID.
		AppFacade.Instance.SendNotification<ResSupplyItemVO>("SHOW_BUY_RES_VIEW", this.quickVO.resSupplyItemVO);
	}

}
