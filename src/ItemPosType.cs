/// <summary>
/// The slot an item sits in (ItemPB.PosType, the pos_type of QueryBagReq).
/// </summary>
public enum ItemPosType
{
    Inventory = 3,
}
