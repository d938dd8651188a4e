using System;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class LionData
{
    public int lionId;

    public string name;
    public int level;
    public int exp;
    public int freeTimes;
    //0城内，1过滤
    public int location; 
    public int roleCfgId;//模型
    public Dictionary<int, LionSkillData> skillMap = new Dictionary<int, LionSkillData>();


    public LionData()
    {
        // Every configured skill starts at level 0 and state 0, so the map has an entry even
        // before the server sends any skill data.
        InitSkills();
    }
    private void InitSkills()
    {
        List<LionSkillTypePB> skillCfg = TableDataMgr.GetTable<LionSkillTypeTable>().GetAllData();
        for (int i = 0; i < skillCfg.Count; i++)
        {
            LionSkillTypePB cfg = skillCfg[i];

            LionSkillData skillData = new LionSkillData();
            skillMap[cfg.ID] = skillData;
            skillData.SkillId = cfg.ID;
            skillData.CurLevel = 0;
            skillData.CurState = 0;
        }
    }
    public void UpdateSkillAll(List<LionSkillInfo> list)
    {
        if (skillMap==null)
        {
            skillMap = new Dictionary<int, LionSkillData>();
        }
        for (int i = 0; i < list.Count; i++)
        {
            LionSkillInfo pro = list[i];
            // Skills the server sends that are not in the config are added as well, not dropped.
            if (skillMap.ContainsKey(pro.skill_id))
            {
                LionSkillData skillData = skillMap[pro.skill_id];
                skillData.SkillId = pro.skill_id;
                skillData.CurLevel = pro.level;
                skillData.CurState = (int)pro.state;
            }
            else
            {
                LionSkillData skillData = new LionSkillData();
                skillMap[pro.skill_id] = skillData;
                skillData.SkillId = pro.skill_id;
                skillData.CurLevel = pro.level;
                skillData.CurState = (int)pro.state;
            }
        }
    }
    private LionSkillData GetSkill(int id)
    {
        LionSkillData skill = null;
        if (skillMap.TryGetValue(id, out skill))
        {
            return skill;
        }
        return null;
    }
    public void UpdateSkill(int skillId, int level)
    {
        LionSkillData cfgdata = GetSkill(skillId);
        if (cfgdata != null)
        {
            cfgdata.CurLevel = level;
        }
    }
    public List<AddAttributeField> GetAttr()
    {
        List<AddAttributeField> list = new List<AddAttributeField>();
        LionCharacterPB characterCfg = GetEvilTypeByCalc();
        if (characterCfg != null)
        {
            List<AddAttributeField> reward = characterCfg.Attribute.Attributes;
            _mergeAttr(ref list, reward);
        }
        foreach (var pair in skillMap)
        {
            LionSkillLvPB skillInfo = pair.Value.GetConfigLionSkillLv();
            if (skillInfo!=null)
            {
                _mergeAttr(ref list, skillInfo.AddAttribute.Attributes);
            }
        }
        return list;
    }
    void _mergeAttr(ref List<AddAttributeField> o, List<AddAttributeField> n)
    {
        if (n == null || n.Count == 0)
        {
            return;
        }
        for (int i = 0; i < n.Count; i++)
        {
            // Entries are matched by Name; added entries are copies, so the later += sums into the
            // list and leaves the config rows as loaded.
            bool isContains = o.Exists(x => x.Name == n[i].Name);
            if (isContains)
            {
                AddAttributeField existing = o.Find(x => x.Name == n[i].Name);
                existing.Value += n[i].Value;
            }
            else
            {
                o.Add(new AddAttributeField { Name = n[i].Name, Value = n[i].Value });
            }
        }
    }

    public int MaxLv
    {
        get 
        {
            var cfg = GetConfigLionType();
            return cfg == null ? 0 : cfg.MaxLv;
        }
    }
    public int MaxExp
    {
        get 
        {
            // At max level the next-level exp is int.MaxValue, so an exp/MaxExp progress value
            // stays near 0 and never triggers a level-up.
            if (level == MaxLv)
            {
                return int.MaxValue;
            }
            var cfg= GetConfigLionLvByLv(level);
            return cfg == null ? int.MaxValue : cfg.Exp;
        }
    }
    //战力，客户端用不到
    public int Power
    {
        get;set;
    }
    //升级时，客户端算的
    public int LionLvPower
    {
        get{

            LionLvPB cfg = GetConfigLionLvByLv(level);
            return cfg == null ? 0 : cfg.Power.Value;
        }
    }


    #region base get config
    public LionCharacterPB GetEvilTypeByCalc()
    {
        return TableDataMgr.GetTable<LionCharacterTable>().GetData(roleCfgId);
    }
    public LionTypePB GetConfigLionType()
    {
        // Only the first row of the lion type table is used.
        var list = TableDataMgr.GetTable<LionTypeTable>().GetAllData();
        if (list != null && list.Count > 0)
        {
            return list[0];
        }
        Debuger.LogError("LionTypeTable not found any data!!!");
        return null;
    }
    public LionLvPB GetConfigLionLvByLv(int _level)
    {

        return TableDataMgr.GetTable<LionLvTable>().GetData(_level);
    }
    #endregion base get config
}
