/*
 * Bundles one shop entry for display: the shop record, the item on sale, the item paid in
 * exchange, and the owned and required counts.
 */
using SoltaTo.PB.Table;

public class ShopItemVO
{

    public int CurrentNum;//表示玩家当前所拥有的物品数量

    public int BuyNum;//表示玩家购买所需数量

    public ShopPB ShopInfo = new ShopPB();//表示商店数据

    public ItemPB ItemInfo = new ItemPB();//表示商店中某种商品的数据

    public ItemPB NeedItemInfo = new ItemPB();//表示玩家用于兑换某种商品所需信息

}
