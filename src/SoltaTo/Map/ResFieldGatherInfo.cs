/*
 * Groups a resource field's building VO, its production details and an item table row.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

namespace SoltaTo.Map
{
    //资源田信息
    //服务器接口有问题，通过buildEntityVO也能获取信息，这个信息和MapBuildingEntityVO信息重复
    public class ResFieldGatherInfo
    {
        public MapBuildingEntityVO ResVO { get; set; }
        public ResFieldProductionInfo ProductionInfo { get; set; }//资源田自身信息
        public SoltaTo.PB.Table.ItemPB itemPB { get; set; }
    }
}
