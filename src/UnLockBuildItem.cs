/*
 * Shows one unlock-item row: the item block, name and description, plus either a use button or a
 * buy button priced in gold. Both click handlers ignore clicks until InitView has stored a VO. Use
 * sends USE_UNLOCK_ITEM with the VO, and buy sends ShowShopBuyItem with its shop id.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnLockBuildItem : UIBase
{
    private const string BlockItem = "BlockItem";
    private const string NameLabel = "Content/NameLabel";
    private const string DescLabel = "Content/DescLabel";
    private const string UseButton = "UseButton";
    private const string BuyButton = "BuyButton";
    private const string BuyLabel = "BuyButton/BuyLabel";

    private BlockView _blockView;
    private UnLockBuildVO _currVO;

    #region Override
    protected override void OnInit()
    {
        Trans.Init(BlockItem, NameLabel, DescLabel, UseButton, BuyButton, BuyLabel);
        _blockView = Trans[BlockItem].transform.GetComponent<BlockView>();
        Trans[UseButton].onClick = OnUseItemClick;
        Trans[BuyButton].onClick = OnBuyItemClick;
    }

    #endregion

    public void InitView(UnLockBuildVO vo)
    {
        _currVO = vo;
        // The player's gold is read only here, so the red or white price colour stays fixed until
        // InitView runs again.
        int goldNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        ItemBase itemBase = new ItemBase(vo.ItemID, ItemType.propItem);
        _blockView.InitBlock(itemBase,false, 1, false);
        // The block shows the held count, which the mediator sets to 0 for rows that need buying.
        _blockView.SetCount(vo.ItemNum);
        Trans[NameLabel].text = itemBase.displayName;
        Trans[DescLabel].text = itemBase.displayDescribe;
        if (vo.IsNeedBuy)
        {
            Trans[UseButton].activeSelf = false;
            Trans[BuyButton].activeSelf = true;
            Trans[BuyLabel].text = vo.Gold.ToString();
            Trans[BuyLabel].color = vo.Gold > goldNum ? Color.red : Color.white;
        }
        else
        {
            Trans[UseButton].activeSelf = true;
            Trans[BuyButton].activeSelf = false;
        }
    }

    private void OnUseItemClick()
    {
        if (_currVO != null)
        {
            AppFacade.Instance.SendNotification("USE_UNLOCK_ITEM",_currVO);
        }
    }

    private void OnBuyItemClick()
    {
        if (_currVO != null)
        {
            AppFacade.Instance.SendNotification("ShowShopBuyItem", _currVO.ShopID, false);
        }
    }
}
