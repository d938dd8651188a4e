/*
 * Popup for buying one union shop item with a quantity slider. RefreshView reads the open shop
 * tab: tab 1 pays with the player's contribution score and tab 2 with the union score. It uses
 * that balance and the item price to set the slider's range and default. Each slider change grays
 * the buy button at zero and shows the total cost. A buy click broadcasts Buy with the chosen
 * quantity.
 */
using UnityEngine;

public class UnionBuyItemWindow : UIPopup
{
    private const string titleLab = "titleLab";
    private const string CommonSlider = "CommonSlider";
    private const string BlockItem = "BlockItem";
    private const string buyBtn = "buyBtn";
    private const string nameLab = "nameLab";
    private const string descLab = "descLab";

    protected BlockView mBlock;
    protected CommonSliderCmp mSlider;
    public const string Buy = "Buy";

    protected override void OnInit()
    {
        Trans.Init(titleLab, CommonSlider, BlockItem, buyBtn, nameLab, descLab);
        mBlock = Trans[BlockItem].transform.GetComponent<BlockView>();
        mSlider = Trans[CommonSlider].transform.GetComponent<CommonSliderCmp>();
        InitEvent();
    }

    private void Start()
    {
        Trans[titleLab].label.text = UIUtil.XLAT("Exchange",true,true);
    }

    void InitEvent()
    {
        mSlider.OnSliderChanging += OnSliderChange;
        Trans[buyBtn].onClick = () =>
        {
            // The listener receives the quantity, not the total cost.
            Broadcast<int>(Buy, mSlider.CurrentValue);
        };
    }

    public override void OnPreClose()
    {
        // Removes the handler added in InitEvent.
        mSlider.OnSliderChanging -= OnSliderChange;
        Broadcast(PreClose);
    }

    protected virtual void OnSliderChange(int value)
    {
        UIUtil.SetBtnGray(Trans[buyBtn],value <= 0);
        // Shows the total cost, e.g. quantity 3 at price 100 shows 300.
        Trans[buyBtn].text = (value*price).ToString();
    }

    /// <summary>
    /// Set only by RefreshView for tabs 1 and 2; any other tab keeps the previous values.
    /// </summary>
    private int ownerScore;
    private int price;

    public void RefreshView(UnionShopItemVo vo)
    {
        var itembase = vo.itembase;
        if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 1)
        {
            ownerScore = Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore;
            price = vo.cfgData.ContributionPrice;
        }
        else if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 2)
        {
            ownerScore = Singleton<UnionDataMgr>.Instance.BasicData.UnionScore;
            price = vo.cfgData.IntegralPrice;
        }
        mBlock.InitBlock(itembase, false, 1);
        if (itembase.CfgData != null)
        {
            Trans[nameLab].text = itembase.displayName;
            Trans[descLab].text = itembase.displayDescribe;
            // Defaults to 1 only when the balance is strictly above the price, so a balance
            // exactly equal to the price starts at 0.
            var defaultV = (ownerScore > price) ? 1 : 0;
            // Integer division, e.g. balance 250 at price 100 allows 2; a price of 0 throws
            // DivideByZeroException.
            var maxV = ownerScore/price;
            // A nonzero item count caps the maximum, e.g. count 1 limits the slider to 1 even if
            // the balance allows 2.
            if (itembase.Count != 0)
            {
                maxV = Mathf.Min(maxV, itembase.Count);
            }
            mSlider.SetMaxValue(maxV);
            mSlider.SetDefaultValue(defaultV);
        }
    }
}
