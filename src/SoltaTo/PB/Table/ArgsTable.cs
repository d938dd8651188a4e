/*
 * Loads ArgsPB rows and keeps a Name-to-ID dictionary beside them, so a name lookup is one
 * dictionary hit followed by the base lookup by ID.
 */
namespace SoltaTo.PB.Table
{
    using System.Collections.Generic;

    public class ArgsTable : TableBase<ArgsPB, ArgsData>, ITable
    {
        private Dictionary<string, int> nameMapping = new Dictionary<string, int>();

        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "ArgsPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(ArgsData data)
        {
            base.Init(data.argsPB);
        }

        protected override void SetMapping(ArgsPB data)
        {
            // A repeated Name keeps the ID of the first row seen, and a null Name throws because
            // Dictionary rejects null keys.
            if (!this.nameMapping.ContainsKey(data.Name))
            {
                this.nameMapping.Add(data.Name, data.ID);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            // The map is cleared as well because SetMapping skips names that are already present,
            // so stale entries would otherwise outlive a reload.
            this.nameMapping.Clear();
        }

        public ArgsPB GetDataByName(string name)
        {
            int id = 0;
            if (!this.nameMapping.TryGetValue(name, out id))
            {
                base.Error(new object[] { "Name", name });
                return null;
            }
            return base.GetData(id);
        }
    }
}
