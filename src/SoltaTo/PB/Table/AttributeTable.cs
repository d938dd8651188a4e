/*
 * Loads AttributePB rows, indexes them by their string Index field for direct lookup, and filters
 * them by ViewType with a full scan. The index map is filled through SetMapping and emptied in
 * Destroy along with the base data.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class AttributeTable : TableBase<AttributePB, AttributeData>, ITable
    {
        private Dictionary<string, int> indexMapping = new Dictionary<string, int>();

        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "AttributePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(AttributeData data)
        {
            base.Init(data.attributePB);
        }

        protected override void SetMapping(AttributePB data)
        {
            // The first row wins for a repeated Index, and later duplicates cannot be reached
            // through GetDataByIndex.
            if (!this.indexMapping.ContainsKey(data.Index))
            {
                this.indexMapping.Add(data.Index, data.ID);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            this.indexMapping.Clear();
        }

        public AttributePB GetDataByIndex(string index)
        {
            int id = 0;
            // A miss logs and returns null without touching the base, while a hit resolves the ID
            // through base.GetData.
            if (!this.indexMapping.TryGetValue(index, out id))
            {
                base.Error(new object[] { "Index", index });
                return null;
            }
            return base.GetData(id);
        }

        public List<AttributePB> GetDataByViewType(int viewType)
        {
            List<AttributePB> all = base.DataList.FindAll<AttributePB>(data => viewType == data.ViewType);
            // An empty result is logged through Error but is still returned as an empty list.
            if (all.Count == 0)
            {
                base.Error(new object[] { "ViewType", viewType });
            }
            return all;
        }
    }
}
