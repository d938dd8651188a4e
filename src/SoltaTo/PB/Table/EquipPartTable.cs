/*
 * Loads EquipPartPB rows and provides an ID lookup that scans DataList for the first row whose ID
 * matches.
 */
namespace SoltaTo.PB.Table
{
    using SoltaTo.Util;

    public class EquipPartTable : TableBase<EquipPartPB, EquipPartData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "EquipPartPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(EquipPartData data)
        {
            base.Init(data.equipPartPB);
        }

        public EquipPartPB GetDataByID(int ID)
        {
            EquipPartPB part = base.DataList.Find<EquipPartPB>(data => ID == data.ID);
            // On a miss the ID is logged through Error and null goes back to the caller, who must
            // check for it.
            if (part == null)
            {
                base.Error(new object[] { "EquipPartPB ID", ID });
            }
            return part;
        }
    }
}
