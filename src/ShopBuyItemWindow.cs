/*
 * Popup that shows one shop entry with a quantity slider and reports that entry back when the buy
 * button is pressed. InitView stores the entry and the quick-buy flag, draws the item block and
 * texts, bounds the slider by what the player can afford, and writes the slider value into the
 * entry's BuyNum. Each slider move rewrites the quantity and total-cost labels and BuyNum. In
 * quick-buy mode it also shows how much the player will own after buying, measured against a
 * target from QuickBuyUseDataMgr. The buy click broadcasts the same entry object, so its BuyNum is
 * what the listener reads.
 */
using UnityEngine;
using System;

public class ShopBuyItemWindow : UIPopup
{
    #region Constant/Readonly
    const string BlockItem = "BlockItem";
    const string NameLabel = "NameLabel";
    const string TxtLabel = "TxtLabel";
    const string AfterBuyNum = "AfterBuyNum";
    const string TotalQuantityLabel = "TotalQuantityLabel";
    const string CommonSlider = "CommonSlider";
    const string BuyButton = "BuyButton";
    const string BuyLabel = "BuyButton/BuyLabel";
    #endregion

    #region Member Field
    BlockView blockView;
    CommonSliderCmp sliderCmp;
    ShopItemVO itemVO;

    public const string BuyButtonClick = "BuyButtonClick";

    private bool _quickBuy;

    /// <summary>
    /// Units granted per purchase, read from the item's first param entry by UpdateSuggestBuyNum.
    /// It stays -1 until that method runs, which happens only in quick-buy mode.
    /// </summary>
    private int _unitQuanity = -1;
    #endregion


    protected override void OnInit()
    {
        Trans.Init(BlockItem, NameLabel, TxtLabel, AfterBuyNum, TotalQuantityLabel, CommonSlider, BuyButton, BuyLabel);
        blockView = Trans[BlockItem].GetComponent<BlockView>();
        sliderCmp = Trans[CommonSlider].GetComponent<CommonSliderCmp>();
        AddEvent();
    }

    public override void OnPreClose()
    {
        // The slider is unsubscribed before the mediator is told, and the mediator then drops its
        // reference to this popup.
        RemoveEvent();
        Broadcast(PreClose);
    }

    void AddEvent()
    {
        Trans[BuyButton].onClick = () =>
        {
            // Broadcasts the stored itemVO itself, so the receiver sees the BuyNum last written by
            // UpdateQuantityAndCost.
            Broadcast<ShopItemVO>(BuyButtonClick, itemVO);
        };

        sliderCmp.OnSliderChanging += OnSliderChange;
    }

    void RemoveEvent()
    {
        sliderCmp.OnSliderChanging -= OnSliderChange;
    }

    void OnSliderChange(int value)
    {
        UpdateQuantityAndCost();
        if (_quickBuy)
            UpdateAfterBuyNum();
    }

    public void InitView(ShopItemVO vo, bool quickBuy)
    {
        _quickBuy = quickBuy;
        itemVO = vo;
        //显示物品Block
        ItemBase itemData = new ItemBase(vo.ItemInfo.ID, ItemType.propItem);
        blockView.InitBlock(itemData, false, 1, false);
        // Name and description are filled only when the item has config data; otherwise the labels
        // keep their previous text.
        if (itemData.CfgData != null)
        {
            Trans[NameLabel].text = itemData.displayName;
            Trans[TxtLabel].text = itemData.displayDescribe;
        }

        // The maximum is the held price currency divided by price, capped at 999. A result of -1
        // means there is no item yet, and then only the 999 cap applies.
        int maxBuyNum = GetMaxBuyNum();
        if (maxBuyNum >= 0)
        {
            sliderCmp.SetMaxValue(Math.Min(maxBuyNum, 999));
        }
        else
        {
            sliderCmp.SetMaxValue(999);
        }
        sliderCmp.SetMinValue(1);
        sliderCmp.SetDefaultValue(1);
        itemVO.BuyNum = sliderCmp.CurrentValue;
        

        //更新数量信息和花费
        UpdateQuantityAndCost();

        if (_quickBuy)
        {
            // The suggestion runs first because it sets _unitQuanity, which UpdateAfterBuyNum
            // multiplies by.
            UpdateSuggestBuyNum();
            UpdateAfterBuyNum();
        }
    }

    /// <summary>
    /// 更新数量信息和花费
    /// </summary>
    void UpdateQuantityAndCost()
    {
        int num = 0;
        // Falls back to 0 when the slider component is missing, which shows quantity 0 and cost 0.
        if (null != sliderCmp)
        {
            num = sliderCmp.CurrentValue;
        }

        // The [f5f0b7]...[-] pair is color markup around the quantity, applied before the bold
        // wrapper.
        Trans[TotalQuantityLabel].text = string.Format("{0}: [f5f0b7]{1}[-]", UIUtil.XLAT("Quantity", false, false), num).GetBoldBBCodeString() ;

        itemVO.BuyNum = num;

        // Total cost is unit price times quantity; for example, price 120 and quantity 4 shows
        // 480.
        int costGold = itemVO.ShopInfo.NeedItem.Count * num;
        Trans[BuyLabel].text = DataUtil.NumberFormat(costGold);
    }

    void UpdateAfterBuyNum()
    {
        QuickBuyMsgBody quickBuyMsg = QuickBuyUseDataMgr.Instance.msg;
        // There are two target modes. Without lvlUpVO, the target is needNum against ownNum. With
        // lvlUpVO, it is curMaxExp against curExpNum. If msg is null, nothing is updated.
        if (quickBuyMsg != null && quickBuyMsg.lvlUpVO == null)
        {
            // Quantity is converted to units before what is already owned is added. For example, 4
            // purchases of 10 units plus 12 owned gives 52.
            long buyNum = itemVO.BuyNum * _unitQuanity;
            long afterBuyNum = buyNum + quickBuyMsg.ownNum;
            string curValueStr = DataUtil.NumberFormatShort(afterBuyNum);
            string maxValueStr = DataUtil.NumberFormatShort(quickBuyMsg.needNum);
            // The result is shown plainly when it reaches the target and in red markup when it
            // falls short; for example, 52 against 50 is plain.
            string numFormat = afterBuyNum >= quickBuyMsg.needNum ? curValueStr : string.Format("[FF0000]{0}[-]", curValueStr);
            // A target of zero or less drops the "/target" part of the text.
            string txt = quickBuyMsg.needNum <= 0 ? numFormat : string.Format("{0}/{1}", numFormat, maxValueStr);
            Trans[AfterBuyNum].activeSelf = true;
            Trans[AfterBuyNum].text = string.Format("{0}: {1}", string.Format(UIUtil.XLAT("AfterBuy", false, false), quickBuyMsg.title), txt);
        }
        else if (quickBuyMsg != null && quickBuyMsg.lvlUpVO != null)
        {
            long buyNum = itemVO.BuyNum * _unitQuanity;
            long afterBuyNum = buyNum + quickBuyMsg.lvlUpVO.curExpNum;
            string curValueStr = DataUtil.NumberFormatShort(afterBuyNum);
            string maxValueStr = DataUtil.NumberFormatShort(quickBuyMsg.lvlUpVO.curMaxExp);
            string numFormat = afterBuyNum >= quickBuyMsg.lvlUpVO.curMaxExp ? curValueStr : string.Format("[FF0000]{0}[-]", curValueStr);
            string txt = quickBuyMsg.lvlUpVO.curMaxExp <= 0 ? numFormat : string.Format("{0}/{1}", numFormat, maxValueStr);
            Trans[AfterBuyNum].activeSelf = true;
            Trans[AfterBuyNum].text = string.Format("{0}: {1}", string.Format(UIUtil.XLAT("AfterBuy", false, false), quickBuyMsg.title), txt);
        }
    }

    void UpdateSuggestBuyNum()
    {
        QuickBuyMsgBody quickBuyMsg = QuickBuyUseDataMgr.Instance.msg;
        if (quickBuyMsg == null)
        {
            Debuger.LogError("UpdateSuggestBuyNum QuickBuyUseDataMgr.Instance.msg is null!");
            return;
        }
        if (itemVO == null || itemVO.ItemInfo == null || itemVO.ItemInfo.Params == null || itemVO.ItemInfo.Params.Items == null 
            || itemVO.ItemInfo.Params.Items.Count == 0 || itemVO.ItemInfo.Params.Items[0] == null)
        {
            Debuger.LogError("UpdateSuggestBuyNum itemVO.ItemInfo.Params.Items is null!");
            return;
        }

        _unitQuanity = itemVO.ItemInfo.Params.Items[0].Count;
        // With no target there is no suggestion, and the slider keeps its default of 1.
        if (quickBuyMsg.needNum <= 0)
            return;

        if(quickBuyMsg != null)
        {
            // The suggested count is the shortfall in units, rounded up. For example, need 50, own
            // 12 and 10 units per purchase gives 3.8, so 4.
            float num = (float)(quickBuyMsg.needNum - quickBuyMsg.ownNum) / _unitQuanity;
            double x = Math.Ceiling(num);
            int maxNum = GetMaxBuyNum();
            // The suggestion is capped at what the player can afford; for example, 500 held at
            // price 120 allows 4.
            x = Math.Min(maxNum, x);
            sliderCmp.SetDefaultValue((int)x);
        }
        else
        {
            Debuger.LogError("UpdateSuggestBuyNum QuickBuyUseDataMgr.Instance.msg is null!");
            return;
        }
    }

    private int GetMaxBuyNum()
    {
        if (itemVO == null)
            return -1;

        // Affordability uses the held amount of the currency item that the shop row names.
        int totalNum = itemVO.CurrentNum;
        // Float division followed by floor; for example, 500 held at price 120 gives 4.16, floored
        // to 4.
        double max = Math.Floor((float)totalNum / itemVO.ShopInfo.NeedItem.Count);
        return (int)max;
    }
}
