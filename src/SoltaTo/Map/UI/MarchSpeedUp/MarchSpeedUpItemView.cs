/*
 * Draws one row of the march speed-up panel from the MarchSpeedUpItemDataCenter entry at its
 * index. Row indices are one-based, so row _index reads entry _index-1. The row shows the item
 * block, the name, the description and either a use button or a buy button with a gold price.
 * Clicks do not act directly; they broadcast global events, MarchingSpeedUpUse with the row index
 * or MarchingSpeedUpBuyAndUse with the VO.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI.MarchSpeedUp
{
    public class MarchSpeedUpItemView : LoopItem
    {
        private const string BlockItem = "BlockItem";  // view
        private const string NameLabel = "Content/NameLabel";
        private const string DescLabel = "Content/DescLabel";
        private const string UseButton = "UseButton";
        private const string UseLabel = "UseButton/UseLabel";
        private const string BuyButton = "BuyButton";
        private const string GoldLabel = "BuyButton/GoldLabel";

        public const string MarhcingSpeedUpBuy = "MarhcingSpeedUpBuy";

        public const string MarchingSpeedUpBuyAndUse = "MarchingSpeedUpBuyAndUse";

        public const string MarchingSpeedUpUse = "MarchingSpeedUpUse";

        BlockView blockView;

        protected override void OnInit()
        {
            Trans.Init
                (
                BlockItem,           
                DescLabel,
                UseButton,             
                UseLabel,             
                BuyButton,             
                GoldLabel              
                );
            blockView = Trans[BlockItem].transform.GetComponent<BlockView>();
            this.InitEvent();

        }

        private void InitEvent()
        {
            Trans[UseButton].onClick = OnClickUseButton;
            Trans[BuyButton].onClick = OnClickBuyButton;
        }

        /// <summary>
        /// Stores the one-based index and a zero size, fills the row, and then lets the base class
        /// update its widgets.
        /// </summary>
        public override void Init(int index)
        {
            this._index = index;
            this._size = Vector2.zero;
            this.UpdateItemInfo();
            this.UpdateBaseWidget();
        }

        public void UpdateItemInfo()
        {
                    // The data center's indexer returns null for an out-of-range index, which this
                    // method handles by logging and returning.
                    var vo = Singleton<MarchSpeedUpItemDataCenter>.Instance[_index - 1];
            if (vo == null)
            {
                Debuger.LogError("MarchSpeedUpItemVO 不存在");
                return;
            }
            var accountGold = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
            var itemBase = new ItemBase(vo.ItemInfo.ID, ItemType.propItem);
            blockView.InitBlock(itemBase, true, 1, false);
            blockView.SetCount(vo.ItemNum);
            Trans[NameLabel].label.text = UIUtil.XLAT(vo.ItemInfo.Name, true);
            Trans[DescLabel].label.text = UIUtil.XLAT(vo.ItemInfo.Txt);
            if (vo.IsNeedBuy)
            {
                Trans[UseButton].activeSelf = false;
                Trans[BuyButton].activeSelf = true;
                Trans[GoldLabel].label.text = string.Format("[b]{0}[-]", vo.Gold.ToString());
                // The price turns red when it is more than the account's gold. For example, a
                // price of 50 with 30 gold is red and a price of 30 is white.
                Trans[GoldLabel].color = vo.Gold > accountGold ? Color.red : Color.white;
            }
            else
            {
                Trans[UseButton].activeSelf = true;
                Trans[UseLabel].text = UIUtil.XLAT("Use", true);
                Trans[BuyButton].activeSelf = false;
            }
           
        }
        //使用该加速道具
        public void OnClickUseButton()
        {
                // The payload is the one-based row index, not the VO, so listeners must subtract
                // one to look up the entry.
                Singleton<GlobalEventMgr>.Instance.Broadcast(MarchingSpeedUpUse, _index);
        }

        private void OnClickBuyButton()
        {
        

            // Unlike the use button, buy broadcasts the VO itself, which may be null if the index
            // is out of range.
            MarchSpeedUpItemVO vo = Singleton<MarchSpeedUpItemDataCenter>.Instance[_index - 1];
            Singleton<GlobalEventMgr>.Instance.Broadcast(MarchingSpeedUpBuyAndUse, vo);
        }
    }
}
