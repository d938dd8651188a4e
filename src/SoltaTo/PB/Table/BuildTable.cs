/*
 * Loads BuildPB rows and returns every building whose About field equals a given value, scanning
 * the full list on each call.
 */
namespace SoltaTo.PB.Table
{
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class BuildTable : TableBase<BuildPB, BuildData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "BuildPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(BuildData data)
        {
            base.Init(data.buildPB);
        }

        public List<BuildPB> GetDataByAbout(int about)
        {
            List<BuildPB> all = base.DataList.FindAll<BuildPB>(data => about == data.About);
            // No match is logged through Error, yet the empty list is still handed back to the
            // caller.
            if (all.Count == 0)
            {
                base.Error(new object[] { "About", about });
            }
            return all;
        }
    }
}
