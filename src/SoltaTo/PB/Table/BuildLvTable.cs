/*
 * Loads BuildLvPB rows and looks up the row for a building type at a given level by scanning all
 * rows.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using SoltaTo.Util;

    public class BuildLvTable : TableBase<BuildLvPB, BuildLvData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "BuildLvPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(BuildLvData data)
        {
            base.Init(data.buildLvPB);
        }

        public BuildLvPB GetDataByTypeAndLv(int type, int lv)
        {
            // Both BuildType and lv must match; when several rows share the pair, the first one in
            // DataList order is returned.
            BuildLvPB lvpb = base.DataList.Find<BuildLvPB>(delegate (BuildLvPB data) {
                return (type == data.BuildType) && (lv == data.lv);
            });
            if (lvpb == null)
            {
                // Logs both keys on a miss.
                base.Error(new object[] { "Type", type, "Lv", lv });
            }
            return lvpb;
        }
    }
}
