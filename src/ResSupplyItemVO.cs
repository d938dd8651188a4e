/*
 * Row data: table item, owned count, buy flag and gold cost.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class ResSupplyItemVO
{
    public ItemPB ItemInfo { get; set; }

    public int ItemNum { get; set; }

    public bool IsNeedBuy { get; set; }

    public int Gold { get; set; }
}
