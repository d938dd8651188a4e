/*
 * Plain data for one speed-up row: the item definition, the owned count, whether it must be
 * bought, and the gold price from its shop row.
 */
using System;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI.MarchSpeedUp
{
    public class MarchSpeedUpItemVO
    {
        public MarchSpeedUpItemVO() { }

        public ItemPB ItemInfo { get; set; }
        
        public Int32 ItemNum { get; set; }

        public Boolean IsNeedBuy { get; set; }

        public Int32 Gold { get; set; }
    }
}
