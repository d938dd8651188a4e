/*
 * Drives one recycled row of the union shop list. InitView fetches the row's data by index from
 * the shop mediator, fills the icon block, name and description, then sets price and purchase
 * flags by the mediator's current tab. The buy button is greyed unless the player can afford the
 * item and is permitted, and a click passes the row's Index back to the mediator.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UnionShopItem : LoopItem
{
    private const string DescLabel = "Content/DescLabel";
    private const string NameLabel = "Content/NameLabel";
    private const string BuyButton = "BuyButton";
    private const string BuyLabel = "BuyButton/BuyLabel";
    private const string BlockItem = "BlockItem";

    private BlockView blockView;

    /// <summary>
    /// Set by ProcessType1 or ProcessType2 and combined with isPermission in InitView.
    /// </summary>
    private bool isEnough = false;
    private UnionShopItemVo Vo;
    private bool isPermission = true;

    protected override void OnInit()
    {


        Trans.Init(
            DescLabel,
            NameLabel,
            BuyButton,
            BuyLabel,
            BlockItem);
        InitEvent();
        blockView = Trans[BlockItem].transform.GetComponent<BlockView>();
    }
	
    void Start () {
	
    }

    void InitEvent()
    {
        Trans[BuyButton].onClick = OnBuy;
    }

    void OnBuy()
    {
        BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.OnBuyClick(this.Index);
    }

    protected override void InitView(int index)
    {
        var d = BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.GetCurLDH().GetDataByIndex(index);
        // On missing data it logs and returns, leaving whatever the row showed before.
        if(d == null)
        {
            Debuger.LogError("no data??");
            return;
        }
        var trans = Trans;

        var itemBase =  d.itembase;


        blockView.InitBlock(itemBase,true,1);

        trans[NameLabel].text = itemBase.displayName;
        trans[DescLabel].text = itemBase.displayDescribe;


        // For any other tab neither helper runs, and the button uses whatever isEnough and
        // isPermission already hold.
        if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 1)
        {
            ProcessType1(d);
        }
        else if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 2)
        {
            ProcessType2(d);
        }

        // Greyed unless both flags are true.
        UIUtil.SetBtnGray(trans[BuyButton], !(this.isEnough && this.isPermission), true);
    }

    void ProcessType1(UnionShopItemVo data)
    {
        var trans = Trans;

        var currentValue = 0;
        var priceValue = 0;

        // Tab 1 is priced in the player's own score against ContributionPrice.
        currentValue = Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore;
        priceValue = data.cfgData.ContributionPrice;


        // Equal counts as enough. Example: a score of 80 against a price of 80 allows buying, and
        // 79 does not.
        isEnough = currentValue >= priceValue;
        trans[BuyLabel].text = priceValue.ToString();


        // Tab 1 has no permission check.
        this.isPermission = true;
    }

    void ProcessType2(UnionShopItemVo data)
    {
        var trans = Trans;

        var currentValue = 0;
        var priceValue = 0;

        // Tab 2 is priced in the union's score against IntegralPrice.
        currentValue = Singleton<UnionDataMgr>.Instance.BasicData.UnionScore;
        priceValue = data.cfgData.IntegralPrice;




        isEnough = currentValue >= priceValue;
        trans[BuyLabel].text = priceValue.ToString();

        // On tab 2, permission comes from the mediator and can grey the button even when the score
        // suffices.
        this.isPermission = BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.HasBuyInPermission();
    }
}
