/*
 * Fills one row of the resource supply scroll list from the ResSupplyItemVO at the matching index
 * for the current tab. Owned items show a Use button that asks to open the bag use window; unowned
 * shop items show a Buy button with its gold cost and broadcast ResSupplyBuyClick with the row's
 * VO.
 */
using UnityEngine;

public class ResSupplyItem : LoopItem
{
    private const string BlockItem = "BlockItem";
    private const string NameLabel = "Content/NameLabel";
    private const string DescLabel = "Content/DescLabel";
    private const string UseButton = "UseButton";
    private const string UseLabel = "UseButton/UseLabel";
    private const string BuyButton = "BuyButton";
    private const string BuyLabel = "BuyButton/BuyLabel";

    public const string ResSupplyBuyClick = "ResSupplyBuyClick";

    private ResSupplyItemVO vo;
    private BlockView blockView;
    protected override void OnInit()
    {
        Trans.Init(new string[] { BlockItem, NameLabel, DescLabel, UseButton, UseLabel, BuyButton, BuyLabel });
        blockView = Trans[BlockItem].transform.GetComponent<BlockView>();

        Trans[UseButton].onClick = delegate ()
        {
            // Uses vo as set by the latest Init call, so the button acts on whatever item the row
            // currently shows.
            AppFacade.Instance.SendNotification("ShowBagUseItemWindow", vo.ItemInfo.ID, 0);
        };

        Trans[BuyButton].onClick = delegate ()
        {
            Singleton<GlobalEventMgr>.Instance.Broadcast(ResSupplyBuyClick, vo);
        };
    }

    public override void Init(int index)
    {
        _index = index;
        _size = Vector2.zero;

        // The loop index is treated as 1-based, so index 1 reads list entry 0.
        vo = Singleton<ResSupplyDataMgr>.Instance.GetItemVOByIndex(index - 1);
        if (vo == null)
        {
            Debuger.LogError("ResSupplyItemVO 不存在");
            return;
        }

        int goldCount = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Gold);
        ItemBase item_base = new ItemBase(vo.ItemInfo.ID, ItemType.propItem);
        blockView.InitBlock(item_base, true, 1, false);
        blockView.SetCount(vo.ItemNum);

        Trans[NameLabel].text = item_base.displayName;
        Trans[DescLabel].text = item_base.displayDescribe;
        if ( vo.IsNeedBuy )
        {
            Trans[UseButton].activeSelf = false;
            Trans[BuyButton].activeSelf = true;
            Trans[BuyLabel].text = DataUtil.NumberFormat(vo.Gold);
            // Red marks a cost above the player's gold, e.g. cost 500 with 300 owned.
            Trans[BuyLabel].color = (vo.Gold > goldCount) ? Color.red : Color.white;
        }
        else
        {
            Trans[UseButton].activeSelf = true;
            Trans[UseLabel].text = UIUtil.XLAT("Use");
            Trans[BuyButton].activeSelf = false;
        }

        UpdateBaseWidget();
    }

}
