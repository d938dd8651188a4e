/*
 * Holds an item ID, shop ID, unit price and purchase count as private integers.
 */
using SoltaTo.PB.Table;

public class BuyItemVO
{
    private int ItemID;

    private int ShopID;

    private int UnitPrice;

    private int BuyNum;

}
