/*
 * Loads BuffPB rows from BuffPB.data and finds a buff by exact, case-sensitive Name with a linear
 * scan on each call.
 */
namespace SoltaTo.PB.Table
{
    using SoltaTo.Util;

    public class BuffTable : TableBase<BuffPB, BuffData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "BuffPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(BuffData data)
        {
            base.Init(data.buffPB);
        }

        public BuffPB GetDataByName(string name)
        {
            BuffPB buff = base.DataList.Find<BuffPB>(data => name == data.Name);
            // A miss is logged through Error, and the null is returned to the caller.
            if (buff == null)
            {
                base.Error(new object[] { "Name", name });
            }
            return buff;
        }
    }
}
