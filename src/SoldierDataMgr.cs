/*
 * Singleton store of troop data keyed by player id. UpdateDict rebuilds it as a whole, and the
 * troop widgets read it through GetData. It also holds the lion attribute type sent when the
 * attribute window opens.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class SoldierDataMgr : Singleton<SoldierDataMgr>
{
    public LionAttrType CurLionAttrType { get; set; }

    private Dictionary<int, TroopInfo> Dict = new Dictionary<int, TroopInfo>();

    public Dictionary<int, TroopInfo> GetDict()
    {
        return Dict;
    }

    public int CalSoldierSum(List<SoldierInfo> lst)
    {
        int Sum = 0;
        // Adds every num; an empty list gives 0.
        for (int i = 0; i < lst.Count; i++ )
        {
            Sum += lst[i].num;
        }
        return Sum;
    }

    public void UpdateDict(List<TroopInfo> lst)
    {
        // The old data is dropped first. On a duplicate id the method logs and stops, so ids 4, 7,
        // 4 leave only 4 and 7 stored.
        Dict.Clear();
        for (int i = 0; i < lst.Count; i++ )
        {
            TroopInfo Info = lst[i];
            if (Dict.ContainsKey(Info.pinfo.id))
            {
                Debuger.LogError("SoldierDataMgr UpdateDict() id {0} has contained!", lst[i].pinfo.id);
                return;
            }
            Dict.Add(Info.pinfo.id, Info);
        }
    }

    public TroopInfo GetData(int id)
    {
        if (!Dict.ContainsKey(id))
        {
            Debuger.LogError("SoldierDataMgr GetData() No Find id {0}", id);
            // An unknown id is logged and yields null.
            return null;
        }
        return Dict[id];
    }
}
