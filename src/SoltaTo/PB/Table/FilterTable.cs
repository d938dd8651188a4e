/*
 * Binds FilterPB rows from FilterPB.data to the table base without adding lookups; assignments to
 * TablePath are discarded.
 */
namespace SoltaTo.PB.Table
{
    public class FilterTable : TableBase<FilterPB, FilterData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "FilterPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(FilterData data)
        {
            base.Init(data.filterPB);
        }
    }
}
