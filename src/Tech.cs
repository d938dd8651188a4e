/*
 * One research technology, built from its TechTypePB table row and updated from server TechInfo.
 * Level data comes from a second table whose id is TechID followed by a two-digit level, so tech
 * 1203 at level 5 maps to 120305. The private GetCfgLevelData(level) returns the row for level+1.
 * The requirement properties (NeedItems, NeedTime, NeedBuild, NeedPreTech, UnlockDesc) read it at
 * CurLevel, so they describe the next upgrade. Attr and Power read it at CurLevel-1, which is the
 * current level's own row. At MaxLv the requirement properties return empty defaults.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class Tech : SlotDataBase
{
    public Tech(TechTypePB cfg)
    {
        Decode(cfg);
    }
    //唯一Id
    public int TechID { get; private set; }
    public string NameKey;
    public string DescKey;
    //当前等级
    public int CurLevel { get; private set; }
    //状态
    public TechState state { get; private set; }
    //科技研究进度
    public Progress progress { get; private set; }

    public override string Name
    {
        get
        {
            return UIUtil.XLAT(NameKey);
        }
    }

    public override string Desc
    {
        get
        {
            return UIUtil.XLAT(DescKey);
        }
    }

    /// <summary>
    /// Copies the static table fields, several of them into inherited members. The state starts as
    /// Unlock until UpdateData applies server data.
    /// </summary>
    private void Decode(TechTypePB cfg)
    {
        TechID = cfg.TechID;
        tree = cfg.Tree;
        NameKey = cfg.NameKey;
        DescKey = cfg.DescKey;
        Icon = cfg.Icon;
        MaxLv = cfg.MaxLv;
        Pos = new Vector2(cfg.Pos.X, cfg.Pos.Y);
        ChildNodeIDs = cfg.ChildNode;
        state = TechState.Unlock;
    }

    /// <summary>
    /// A null TechInfo is ignored and the previous level, state and progress stay in place.
    /// </summary>
    public void UpdateData(TechInfo techInfo)
    {
        if (techInfo != null)
        {
            CurLevel = techInfo.cur_level;
            state = (TechState)techInfo.state;
            progress = techInfo.progress;

            //已经研究满了
            if (state == TechState.Full)
            {
                // A fully researched tech keeps no progress, so callers that test progress for
                // null treat it as not researching.
                progress = null;
            }
        }
    }

    private TechTypePB GetCfgTypeData()
    {
        return TableDataMgr.GetTable<TechTypeTable>().GetData(TechID);
    }

    //返回null则已经研究满级
    private TechLevelPB GetCfgLevelData(int level)
    {
        // There is no row beyond the maximum level, so null here means no further upgrade.
        if (level == MaxLv)
        {
            return null;
        }

        // Two-digit padding: level 4 asks for row 05, giving 120305 for tech 1203. Levels of 99 or
        // more give three digits.
        string levelText = (level + 1).ToString("00");

        int mergeId = int.Parse(string.Format("{0}{1}", TechID, levelText));
        return TableDataMgr.GetTable<TechLevelTable>().GetData(mergeId);
    }

    public TechLevelPB GetCurLvCfgData()
    {
        // At level 0 there is no current-level row, so null is returned.
        if (CurLevel == 0)
        {
            return null;
        }

        int lv = CurLevel;
        int id = 0;
        // TryParse leaves id at 0 if the concatenation does not parse, so the lookup then uses id
        // 0.
        int.TryParse(string.Format("{0}{1}", TechID, lv.ToString("00")), out id);
        TechLevelPB levelCfg = TableDataMgr
            .GetTable<TechLevelTable>().GetData(id);
        if (levelCfg == null)
        {
            Debuger.Log("cfg null!!!  calcu level id--->" + id);
            return null;
        }
        return levelCfg;
    }

    //返回null则已经研究满级
    public TechLevelPB GetNextLvCfgData()
    {
        if (CurLevel == base.MaxLv)
        {
            //已经到达最大等级
            return null;
        }

        int lv = CurLevel + 1;
        //得到配置文件注意不是level 而level+1
        int id = 0;
        int.TryParse(string.Format("{0}{1}", TechID, lv.ToString("00")), out id);
        TechLevelPB levelCfg = TableDataMgr
            .GetTable<TechLevelTable>().GetData(id);
        if (levelCfg == null)
        {
            Debuger.Log("cfg null!!!  calcu level id--->" + id);
            return null;
        }
        return levelCfg;
    }

    //属性加成
    public AddAttributeField Attr
    {
        get
        {
            AddAttributeField @field = new AddAttributeField();
            // The row for level 1 supplies the attribute name, so the name is available even at
            // level 0.
            TechLevelPB levelCfg = GetCfgLevelData(0);
            if (levelCfg == null)
            {
                return @field;
            }

            @field.Name = levelCfg.Attr.Name;

            if (CurLevel == 0)
            {
                @field.Value = 0;
            }
            else
            {
                // CurLevel-1 yields the row for CurLevel itself. For example, level 3 reads row
                // TechID03.
                levelCfg = GetCfgLevelData(CurLevel - 1);
                @field.Value = levelCfg.Attr.Value;
            }

            return @field;
        }
    }
    //解锁其他项
    public List<int> UnlockNeedTech
    {
        get
        {
            TechTypePB cfg = GetCfgTypeData();
            // Null when the type row is missing.
            return cfg == null ? null : cfg.OpenTech;
        }
    }

    public string UnlockDesc
    {
        get
        {
            string str = string.Empty;

            if (CurLevel == MaxLv)
            {
                return str;
            }

            TechLevelPB levelCfg = GetCfgLevelData(CurLevel);
            return levelCfg == null ? str : UIUtil.XLAT(levelCfg.OpenDesc);
        }
    }

    public ItemList NeedItems
    {
        get
        {
            ItemList list = new ItemList();
            if (CurLevel == MaxLv)
            {
                return list;
            }

            TechLevelPB levelCfg = GetCfgLevelData(CurLevel);
            return levelCfg == null ? list : levelCfg.NeedResources;
        }
    }

    //需要研究时间(单位秒)
    public int NeedTime
    {
        get
        {
            int time = 0;
            if (CurLevel == MaxLv)
            {
                return time;
            }

            TechLevelPB levelCfg = GetCfgLevelData(CurLevel);
            int heroAttrValue = Singleton<UserDataMgr>.Instance.
                GetHeroAttr(AttrID.ResearchSpeedup);

            CityEntity uniEntity = CityMgr.GetEntitySingle(BuildType.University);
            float buildAttrValue = Singleton<Helper>.Instance.GetWorkerTrainSpeed() * 0.01f * uniEntity.EntityVO.WorkerNum;
            int cd = levelCfg == null ? time : levelCfg.UpCD;
            // The hero bonus is scaled by 1/10000 and the building bonus is worker speed × 1% ×
            // worker count. For example, UpCD 600, hero value 2000 (0.2) and speed 5 with 4
            // workers (0.2) give 600/1.4 = 428.57, rounded up to 429 seconds. A missing level row
            // gives 0.
            return Mathf.CeilToInt(cd / (1 + heroAttrValue * 0.0001f + buildAttrValue));
        }
    }

    //需要建筑等级
    public int NeedBuild
    {
        get
        {
            int need = 0;
            if (CurLevel == MaxLv)
            {
                return need;
            }

            TechLevelPB levelCfg = GetCfgLevelData(CurLevel);
            return levelCfg == null ? need : levelCfg.NeedOtherConditions;
        }
    }

    public List<int> NeedPreTech
    {
        get
        {
            List<int> needTechs = new List<int>();
            if (CurLevel == MaxLv)
            {
                return needTechs;
            }

            TechLevelPB levelCfg = GetCfgLevelData(CurLevel);
            return levelCfg == null ? needTechs : levelCfg.NeedTechLv;
        }
    }

    public string GetLvString()
    {
        if (CurLevel == MaxLv)
        {
            // At the cap the text is "Max". Below it the text is "current/max", for example
            // "3/10".
            return "Max";
        }

        return string.Format("{0}/{1}", CurLevel, MaxLv);
    }

    public int Power
    {
        get
        {
            int power = 0;
            if (CurLevel == 0)
            {
                power = 0;
            }
            else
            {
                // Same offset as in Attr: this reads the current level's row, which holds its
                // power value.
                TechLevelPB levelCfg = GetCfgLevelData(CurLevel - 1);
                power = levelCfg.Power.Value;
            }

            return power;
        }
    }
}
