/*
 * Works out which recall item the current march needs and gathers what the recall window shows for
 * it. The constructor runs the whole lookup at once. A named argument row gives the item id, the
 * item table gives the item row, and that row's ShopID gives the shop row. Each failed lookup logs
 * and stops early, so later properties keep their defaults (null, zero, false).
 */
using SoltaTo.PB.Table;
using SoltaTo.Entity;

namespace SoltaTo.Map.UI
{
    public class MarchRecallBuyData
    {
        public MarchRecallBuyData()
        {
            GeneData();
        }
        public string ItemName { get; private set; }
        public int ItemId { get; private set; }
        public int ItemCount { get; private set; }
        public int ItemBuyGold { get; private set; }
        public ItemPB ItemRow { get; private set; }
        public bool IsNeedBuy { get; private set; }
        void GeneData()
        {
            var itemName = "marchrecall";

            var march = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot;
            if (march != null)
            {
                // A rally-attack march switches to a different argument name, and so to a
                // different item. Any other march, and no march at all, keeps the default name.
                if (march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack)
                {
                    itemName = "recall_group_cfg_id";
                }
            }
            ItemName = itemName;
            var argRow = TableDataMgr.GetTable<ArgsTable>().GetDataByName(itemName);
            if (argRow == null)
            {
                Debuger.Log(string.Format("名称为{0}的参数在参数配置表中不存在", itemName));
                return;
            }
            var itemId = 1102028;
            // The argument row holds the item id as text. A non-numeric value logs and stops here,
            // before ItemId is set.
            if (!int.TryParse(argRow.Value, out itemId))
            {
                Debuger.LogError("格式转换失败");
                return;
            }
            ItemId = itemId;
            var itemRow = TableDataMgr.GetTable<ItemTable>().GetData(itemId);
            if (itemRow == null)
            {
                Debuger.LogError("ItemPB ID=" + itemId + "Not Find");
                return;
            }
            ItemRow = itemRow;
            var shopRow = TableDataMgr.GetTable<ShopTable>().GetData(itemRow.ShopID);
            if (shopRow == null)
            {
                Debuger.LogError("ItemPB ID=" + itemRow.ShopID + "Not Find");
                return;
            }
            ItemCount = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemId);
            // Buying is needed only when the player holds none. ItemBuyGold is what the mediator
            // and window compare against the player's gold.
            IsNeedBuy = ItemCount <= 0;
            ItemBuyGold = shopRow.NeedItem.Count;
        }
    }
}
