/*
 * Holds one lion skill's id, level and state, and reads its type row and per-level rows from the
 * config tables.
 */
using SoltaTo.PB.Table;

public class LionSkillData
{
    public LionSkillData()
    {

    }

    public int SkillId { get; set; }
    public int CurLevel { get; set; }
    public int CurState { get; set; }

    /// <summary>
    /// Falls back to int.MaxValue when the skill type row is missing, so the max-level checks never
    /// match.
    /// </summary>
    public int MaxLv
    {
        get
        {
            LionSkillTypePB pb = GetConfigLionSkillType();
            return pb == null ? int.MaxValue : pb.MaxLv;
        }
    }

    public LionSkillTypePB GetConfigLionSkillType()
    {
        return TableDataMgr.GetTable<LionSkillTypeTable>().GetData(SkillId);
    }

    public LionSkillLvPB GetConfigLionSkillLv()
    {
        return TableDataMgr.GetTable<LionSkillLvTable>().GetDataByIdAndLevel(SkillId, CurLevel);
    }

    /// <summary>
    /// Returns null at max level, otherwise the row for the next level.
    /// </summary>
    public LionSkillLvPB GetNextConfigLionSkillLv()
    {
        if (CurLevel == MaxLv)
        {
            return null;
        }
        LionSkillLvPB table = TableDataMgr.GetTable<LionSkillLvTable>().GetDataByIdAndLevel(SkillId, CurLevel + 1);

        return table;
    }

    public LionSkillData UpdateLevel(int nLevel)
    {
        CurLevel = nLevel;
        return this;
    }

    public LionSkillData UpdateState(int nState)
    {
        CurState = nState;
        return this;
    }

    /// <summary>
    /// Example: level 3 of 10 gives Lv:3[f5f0b7]/10[-], with the max wrapped in a colour tag.
    /// </summary>
    public string GetLvString()
    {
        return string.Format("Lv:{0}[f5f0b7]/{1}[-]", CurLevel, MaxLv);
    }
}
