/*
 * Holds one alliance tech: its fixed config from UnionTechTypePB plus the level, experience,
 * state, progress and donations the server sends through UpdateData. Per-level data lives in
 * UnionTechLevelTable under a key made of the tech id followed by a two-digit level. The
 * properties in the table region look that row up on every read rather than caching it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 工会科技
/// </summary>
public class UnionTech: SlotDataBase
{
    public int TechID { get; private set; }
    public int CurLevel { get; private set; }
    public int CurExp { get; private set; }

    public List<DonateInfo> DonateList { get; private set; }
    /// <summary>
    /// Starts as NotOpen from Decode and changes only through UpdateData.
    /// </summary>
    public UnionTechState state { get; private set; }
    public Progress progress { get; private set; }

    public string NameKey;
    public string DescKey;
    public override string Name
    {
        get { return UIUtil.XLAT(this.NameKey); }
    }
    public override string Desc
    {
        get { return UIUtil.XLAT(this.DescKey); }
    }

    public UnionTech(UnionTechTypePB cfg)
    {
        this.Decode(cfg);
    }

    private void Decode(UnionTechTypePB cfg)
    {
        this.TechID = cfg.TechID;
        this.tree = cfg.Tree;
        this.NameKey = cfg.NameKey;
        this.DescKey = cfg.DescKey;
        this.Icon = cfg.Icon;
        this.MaxLv = cfg.MaxLv;

        this.Pos = new Vector2(cfg.Pos.X, cfg.Pos.Y);
        this.ChildNodeIDs = cfg.ChildNode;

        this.state = UnionTechState.NotOpen;
    }

    /// <summary>
    /// 获取下一级的cfg数据
    /// </summary>
    public UnionTechLevelPB GetNextLvCfgData()
    {
        // At maximum level there is no next row. Key example: TechID 12 at level 3 asks for level
        // 4, which builds the string 1204 and key 1204. If parsing fails, key stays 0.
        if (this.CurLevel == this.MaxLv)
        {
            return null;
        }
        int lv = this.CurLevel + 1;
        int key = 0;
        int.TryParse(string.Format("{0}{1}", this.TechID, lv.ToString("00")), out key);
        UnionTechLevelPB cfgData = TableDataMgr.GetTable<UnionTechLevelTable>().GetData(key);
        if (cfgData == null)
        {
            Debuger.Log("cfg null!!!  calcu level id--->" + key);
            return null;
        }
        return cfgData;
    }

    /// <summary>
    /// 获取当前级别的cfg数据
    /// </summary>
    public UnionTechLevelPB GetCurLvCfgData()
    {
        // At level 0 there is no current-level row, so null is returned.
        if (this.CurLevel == 0)
        {
            return null;
        }
        int lv = this.CurLevel;
        int key = 0;
        int.TryParse(string.Format("{0}{1}", this.TechID, lv.ToString("00")), out key);
        UnionTechLevelPB cfgData = TableDataMgr.GetTable<UnionTechLevelTable>().GetData(key);
        if (cfgData == null)
        {
            Debuger.Log("cfg null!!!  calcu level id--->" + key);
            return null;
        }
        return cfgData;
    }

    /// <summary>
    /// A null techInfo leaves everything unchanged; otherwise every server-held field is replaced,
    /// with cur_state cast to UnionTechState.
    /// </summary>
    public void UpdateData(UnionTechInfo techInfo)
    {
        if (techInfo != null)
        {
            this.CurLevel = techInfo.cur_level;
            this.state = (UnionTechState)(techInfo.cur_state);
            this.CurExp = techInfo.cur_exp;
            this.progress = techInfo.progress;
            this.DonateList = techInfo.donates;
        }
    }

    /// <summary>
    /// tech cfg data
    /// </summary>
    UnionTechTypePB GetCfgTypeData()
    {
        return TableDataMgr.GetTable<UnionTechTypeTable>().GetData(this.TechID);
    }

    /// <summary>
    /// level cfg data
    /// </summary>
    UnionTechLevelPB GetCfgLevelData(int level)
    {
        // Returns the row for level + 1, not for level itself, and returns null at MaxLv. Unlike
        // the two methods above, int.Parse throws if the joined digits do not form a valid int.
        if (level == this.MaxLv)
        {
            return null;
        }
        string newLv = (level + 1).ToString("00");
        int key = int.Parse(string.Format("{0}{1}", this.TechID, newLv));
        return TableDataMgr.GetTable<UnionTechLevelTable>().GetData(key);
    }

   
    #region table propertity

    /// <summary>
    /// //当前等级升级到下一级，所需要的数量
    /// </summary>
    public int FullExp
    {
        get
        {
            // At maximum level there is no further row, so the row for MaxLv itself is read
            // instead. For example, with MaxLv 10 at level 10 the call passes 9, which reads level
            // 10's row.
            int targetLv = this.CurLevel == this.MaxLv ? CurLevel - 1 : CurLevel;
            UnionTechLevelPB data = GetCfgLevelData(targetLv);
            return data == null ? 0 : data.NeedExp;
        }
    }

    /// <summary>
    /// 开启科技需要的联盟科技等级
    /// </summary>
    public int OpenCondition
    {
        get
        {
            UnionTechTypePB data = GetCfgTypeData();
            return data == null ? 0 : data.OpenTech;
        }
    }

    /// <summary>
    /// 贡献的联盟科技等级
    /// </summary>
    public List<int> DonateTechCondition
    {
        get
        {
            List<int> list = new List<int>();
            if (this.CurLevel == this.MaxLv)
            {
                return list;
            }
            // Returns the config's NeedTechLv list, or a new empty list at maximum level or when
            // the row is missing.
            UnionTechLevelPB data = GetCfgLevelData(this.CurLevel);
            return data == null ? list : data.NeedTechLv;
        }
    }

    /// <summary>
    /// 贡献的联盟等级
    /// </summary>
    public int DonateUnionLvCondition
    {
        get
        {
            int result = 0;
            if (this.CurLevel == this.MaxLv)
            {
                return result;
            }
            UnionTechLevelPB data = GetCfgLevelData(this.CurLevel);
            return data == null ? result : data.NeedUnionLv;
        }
    }

    /// <summary>
    /// 当前科技信息
    /// </summary>
    public AddAttributeField Attr
    {
        get
        {
            AddAttributeField curData = new AddAttributeField();
            // The level-1 row supplies the attribute name, so a tech at level 0 still shows a
            // name, with value 0. At higher levels the value comes from the current level's row:
            // level 3 passes 2 and reads row 03. If the level-1 row is missing, a blank field is
            // returned.
            UnionTechLevelPB data = GetCfgLevelData(0);
            if (data == null)
            {
                return curData;
            }
            curData.Name = data.Attr.Name;

            if (this.CurLevel == 0)
            {
                curData.Value = 0;
            }
            else
            {
                data = GetCfgLevelData(this.CurLevel - 1);
                curData.Value = data.Attr.Value;
            }
            return curData;
        }
    }

    /// <summary>
    /// 当前科技解锁描述
    /// </summary>
    public string UnlockDesc
    {
        get
        {
            string res = string.Empty;
            if (this.CurLevel == this.MaxLv)
            {
                return res;
            }
            // The text describes the next level's row and is empty at maximum level.
            UnionTechLevelPB data = GetCfgLevelData(this.CurLevel);

            return data == null ? res : UIUtil.XLAT(data.OpenDesc);
        }
    }

    #endregion
}
