/*
 * Loads HelpPB rows and indexes them by InterfaceName, so callers can test whether a help entry
 * exists for a name and can fetch it. Both queries go through the dictionary, and only the fetch
 * then resolves the stored ID through the base.
 */
namespace SoltaTo.PB.Table
{
    using System.Collections.Generic;

    public class HelpTable : TableBase<HelpPB, HelpData>, ITable
    {
        private Dictionary<string, int> indexMapping = new Dictionary<string, int>();

        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "HelpPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(HelpData data)
        {
            base.Init(data.helpPB);
        }

        protected override void SetMapping(HelpPB data)
        {
            // A repeated InterfaceName keeps the first ID, and a null one throws because
            // Dictionary rejects null keys.
            if (!this.indexMapping.ContainsKey(data.InterfaceName))
            {
                this.indexMapping.Add(data.InterfaceName, data.ID);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            this.indexMapping.Clear();
        }

        public bool IsExsitByInterfaceName(string name)
        {
            int id = 0;
            if (this.indexMapping.TryGetValue(name, out id))
            {
                return true;
            }
            return false;
        }

        public HelpPB GetDataByInterfacename(string name)
        {
            int id = 0;
            // Unlike the other lookups, a miss here returns null silently without calling Error.
            if (!this.indexMapping.TryGetValue(name, out id))
            {
                return null;
            }
            return base.GetData(id);
        }
    }
}
