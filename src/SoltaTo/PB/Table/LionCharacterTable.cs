/*
 * Binds LionCharacterPB rows from LionCharacterPB.data, taken from the data's pbs list, to the
 * table base; the path setter does nothing.
 */
namespace SoltaTo.PB.Table
{
    public class LionCharacterTable : TableBase<LionCharacterPB, LionCharacterData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionCharacterPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionCharacterData data)
        {
            base.Init(data.pbs);
        }
    }
}
