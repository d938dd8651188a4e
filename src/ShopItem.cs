/*
 * One row of the shop list. It shows an entry's item block, name, description, price icon and
 * price. The price is white when the player holds enough of the price currency and red when not.
 * The enough flag is set from the entry's held count in InitView, then recomputed from live counts
 * through ServerDataMgr's item-changed event while the row is enabled. When affordable, clicking
 * buy asks the purchase popup to open for this shop row; otherwise it shows a shortfall message.
 */
using SoltaTo.PB.Proto;

public class ShopItem : UIBase
{
    #region Constant/Readonly
    const string BlockItem = "BlockItem";
    const string NameLabel = "Content/NameLabel";
    const string DescLabel = "Content/DescLabel";
    const string BuyButton = "BuyButton";
    const string BuySprite = "BuyButton/BuySprite";
    const string BuyLabel = "BuyButton/BuyLabel";
    #endregion

    #region Member Field
    BlockView blockView;
    ShopItemVO shopItemVO;
    /// <summary>
    /// Whether one unit is affordable; it stays false until InitView runs.
    /// </summary>
    bool isEnough = false;
    #endregion

    protected override void OnInit()
    {
        Trans.Init(BlockItem, NameLabel, DescLabel, BuyButton, BuySprite, BuyLabel);
        blockView = Trans[BlockItem].transform.GetComponent<BlockView>();
        Trans[BuyButton].onClick = OnBuyButtonClick;
    }

    protected override void OnEnable()
    {
        // The row is subscribed only while enabled, so hidden rows do not react to item changes.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    protected override void OnDisable()
    {
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    public override void OnPreClose()
    {
    }


    void OnBuyButtonClick()
    {
        if (isEnough)
        {
            // Opens the purchase popup through the ShowShopBuyItem notification, with quick-buy
            // off.
            AppFacade.Instance.SendNotification<int, bool>("ShowShopBuyItem", shopItemVO.ShopInfo.ID, false);
            return;
        }

        if (shopItemVO.NeedItemInfo.ID == (int)ItemBaseType.Gold)
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MessageMode.Mode100, string.Empty, string.Empty);
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MessageMode.Mode100, string.Empty, string.Empty);
        }
    }

    public void InitView(ShopItemVO vo)
    {
        if (vo == null)
        {
            // A null entry is a padding slot from ShopDataCenter.GetShopItemVO, so the row is
            // hidden.
            gameObject.SetActive(false);
            return;
        }

        shopItemVO = vo;
        gameObject.SetActive(true);

        //显示物品Block
        ItemBase itemData = new ItemBase(vo.ItemInfo.ID, ItemType.propItem);
        blockView.InitBlock(itemData, true, 1, false);

        // Affordability checks a single unit; for example, price 120 with 100 held is false.
        isEnough = shopItemVO.ShopInfo.NeedItem.Count <= vo.CurrentNum;

        Trans[NameLabel].text = itemData.displayName;
        Trans[DescLabel].text = itemData.displayDescribe;

        Trans[BuySprite].spriteName = vo.NeedItemInfo.Icon;
        Trans[BuyLabel].text = DataUtil.NumberFormat(vo.ShopInfo.NeedItem.Count);

        Trans[BuyLabel].color = isEnough ? UnityEngine.Color.white : UnityEngine.Color.red;
    }

    void OnItemChangedEvent(int id, int count, int variable)
    {
        // Only changes to this row's price currency matter.
        if (shopItemVO.NeedItemInfo.ID != id)
        {
            return;
        }

        // Uses the changed item's new count directly, and leaves the entry's stored CurrentNum as
        // it was.
        isEnough = shopItemVO.ShopInfo.NeedItem.Count <= count;
        Trans[BuyLabel].color = isEnough ? UnityEngine.Color.white : UnityEngine.Color.red;
    }

    
}
