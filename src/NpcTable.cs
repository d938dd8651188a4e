/*
 * Maps the NpcPB rows of NpcPB.data into the shared table base, and adds no lookups beyond the
 * ones the base provides.
 */
using SoltaTo.PB.Table;

public class NpcTable : TableBase<NpcPB, NpcData>, ITable
{
    public override string TablePath
    {
        get
        {
            return (GameDefine.AssetPath.TableData + "NpcPB.data");
        }
        set
        {
        }
    }
    public override void LoadTable(NpcData data)
    {
        base.Init(data.npcPB);
    }
}
