/*
 * Binds LionCharacterLvPB rows, read from the pbs field of the loaded data, to the table base with
 * no lookups added.
 */
namespace SoltaTo.PB.Table
{
    public class LionCharacterLvTable : TableBase<LionCharacterLvPB, LionCharacterLvData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionCharacterLvPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionCharacterLvData data)
        {
            base.Init(data.pbs);
        }
    }
}
