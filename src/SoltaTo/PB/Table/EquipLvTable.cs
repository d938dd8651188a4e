/*
 * Loads EquipLvPB rows from EquipLvPB.data and finds one by ID with a linear scan instead of the
 * base GetData.
 */
namespace SoltaTo.PB.Table
{
    using SoltaTo.Util;

    public class EquipLvTable : TableBase<EquipLvPB, EquipLvData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "EquipLvPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(EquipLvData data)
        {
            base.Init(data.equipLvPB);
        }

        public EquipLvPB GetDataByID(int ID)
        {
            // A null result counts as no row; it is logged with an "EquipLV ID" label and then
            // returned.
            EquipLvPB lvpb = base.DataList.Find<EquipLvPB>(data => ID == data.ID);
            if (lvpb == null)
            {
                base.Error(new object[] { "EquipLV ID", ID });
            }
            return lvpb;
        }
    }
}
