/*
 * Loads NewPlayerGiftPB rows from the newPlayerGiftPB field and exposes the base lookup by ID as
 * GetDataById; the Destroy override adds nothing beyond the base.
 */
namespace SoltaTo.PB.Table
{
    public class NewPlayerGiftTable : TableBase<NewPlayerGiftPB, NewPlayerGiftData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "NewPlayerGiftPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(NewPlayerGiftData tableData)
        {
            base.Init(tableData.newPlayerGiftPB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public NewPlayerGiftPB GetDataById(int id)
        {
            // Logs nothing itself on a miss.
            return base.GetData(id);
        }
    }
}
