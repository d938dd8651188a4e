/*
 * Binds MonsterPB rows from MonsterPB.data to the table base without adding lookups; assigning
 * TablePath changes nothing.
 */
namespace SoltaTo.PB.Table
{
    public class MonsterTable : TableBase<MonsterPB, MonsterData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "MonsterPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(MonsterData data)
        {
            base.Init(data.monsterPB);
        }
    }
}
