/*
 * City-wide buff that takes its display name from the gain table entry matching its buff config's
 * type, and removes itself from GlobalBuffMgr when its time runs out.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class GlobalBuff : BuffBase
{
    public GlobalBuff()
    {
        type = BuffObjectType.Global;
    }

    public GlobalBuff(int id)
    {
        type = BuffObjectType.Global;
        this.id = id;
    }

    public void SetConfigId(int cfgId)
    {
        configID=cfgId;

        // If either table lookup fails, the name stays unset; a missing buff config also leaves
        // cfgTable null.
        cfgTable = TableDataMgr.GetTable<BuffTable>().GetData(configID);
        if (cfgTable == null)
        {
            return;
        }
		CityGainPB gainPb = TableDataMgr.GetTable<CityGainTable>().GetData(cfgTable.Type);
        if (gainPb == null)
        {
            return;
        }
		displayName = UIUtil.XLAT(gainPb.Name, false, false);
    }

    public override void EndBuff()
    {
        Singleton<GlobalBuffMgr>.Instance.LocalRemoveBuff(this);
    }
}
