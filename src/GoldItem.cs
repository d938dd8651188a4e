/*
 * Shows one gold recharge offer. InitItem fills the gold amount, price and icon from a
 * RechargeRewardPB row, and shows the extra-gold and description labels only when
 * RechargeGiftDataCenter reports a positive count for the item's ID. Clicking the purchase button
 * sends click_recharge_gold_purchase with that ID. While enabled, the item listens for
 * update_gold_item_win; an event carrying its own ID hides the bonus labels again, so InitItem
 * must run before that event can arrive.
 */
using UnityEngine;
using SoltaTo.PB.Table;

class GoldItem : UIBase
{

    public int ID { get; set; }

    /// <summary>
    /// Kept from InitItem so UpdateGoldItem can redraw without the row being passed again; it stays
    /// null until InitItem runs.
    /// </summary>
    private SoltaTo.PB.Table.RechargeRewardPB rewardData;

    const string goldSpr = "GoldSpr";
    const string goldLbl = "GoldSpr/goldLbl";
    const string extraGoldLabel = "GoldSpr/extraGoldLbl";
    const string desLbl = "GoldSpr/countLbl";
    const string purchasebtn = "purchasebtn";
    const string moneyLbl = "purchasebtn/moneyLbl";
    protected override void OnInit()
    {
        Trans.Init(goldLbl, desLbl, purchasebtn, moneyLbl);
        Trans[purchasebtn].onClick = () => { OnPurchaseBtnClick(); };
    }

    protected override void OnEnable()
    {
        // The listener exists only while the item is enabled, so a disabled item ignores
        // update_gold_item_win.
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int>(GlobalEvent.update_gold_item_win, UpdateGoldItem);
    }

    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>(GlobalEvent.update_gold_item_win, UpdateGoldItem);
    }

    


    public void InitItem(SoltaTo.PB.Table.RechargeRewardPB data)
    {
        rewardData = data;
        ID = data.ID;
        Trans[goldLbl].text = UIUtil.GetBoldBBCodeString(data.RewardGold.ToString());
        // The price is the yuan sign, then Recharge, then a fixed ".00"; for example, Recharge 6
        // gives "￥6.00".
        Trans[moneyLbl].text = UIUtil.GetBoldBBCodeString("￥" + data.Recharge + ".00");
        Trans[goldSpr].spriteName = data.Icon;
        // GetGoldItemDataByID returns -1 for an unknown ID, so both a missing entry and a count of
        // zero hide the bonus labels. A count of 2 shows "+" followed by Extra and the translated
        // description.
        if (Singleton<RechargeGiftDataCenter>.Instance.GetGoldItemDataByID(ID) <= 0)
        {
            Trans[extraGoldLabel].activeSelf = false;
            Trans[desLbl].activeSelf = false;
        }
        else
        {
            Trans[extraGoldLabel].text = UIUtil.GetBoldBBCodeString("+" + data.Extra);
            Trans[desLbl].text = UIUtil.XLAT(data.Key);
        }
    }

    

    private void OnPurchaseBtnClick()
    {
        AppFacade.Instance.SendNotification(GlobalEvent.click_recharge_gold_purchase, ID);
    }

    private void UpdateGoldItem(int id)
    {
        // Every enabled GoldItem receives the same event, so only the item whose ID matches
        // redraws its gold and price from rewardData and hides its bonus labels.
        if (id == ID)
        {
            Trans[goldLbl].text = UIUtil.GetBoldBBCodeString(rewardData.RewardGold.ToString());
            Trans[desLbl].activeSelf = false;
            Trans[extraGoldLabel].activeSelf = false;
            Trans[moneyLbl].text = UIUtil.GetBoldBBCodeString("￥" + rewardData.Recharge + ".00");
        }
    }
}
