/*
 * Loads CityAnimationPB rows and groups them on demand by Type: each call scans all rows and
 * collects the ones whose Type matches.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class CityAnimationTable : TableBase<CityAnimationPB, CityAnimationData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "CityAnimationPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(CityAnimationData data)
        {
            base.Init(data.cityAnimationPB);
        }

        public List<CityAnimationPB> GetDataByType(int type)
        {
            List<CityAnimationPB> all = base.DataList.FindAll<CityAnimationPB>(item => type == item.Type);
            // Zero matches are reported through Error, but the caller still receives the empty
            // list and must handle it.
            if (all.Count == 0)
            {
                base.Error(new object[] { "Type", type });
            }
            return all;
        }
    }
}
