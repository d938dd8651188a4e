/*
 * Holds lord data on the client as one shared instance. It keeps the pending name and icon id that
 * the proxy's change requests send, two change flags, and a flag that tells the detail mediator to
 * open its window. It also keeps hero attribute values by id and attribute ids split into four
 * view groups. InitAttrID fills the four groups from the attribute table, and GetTotalList joins
 * them for the hero attribute query. UpdateHeroAttrDic replaces the value map that GetHeroAttrByID
 * reads.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

class LordDataCenter : Singleton<LordDataCenter>
{
    #region member

    private string lordName;
    private int lordIconID;
    public bool isLordChangeName = false;
    public bool isLordChangeIcon = false;

    /// <summary>
    /// InitAttrID fills these lists and clears them in place without replacing them. GetAttrList
    /// hands out the live lists, so any change a caller makes is seen by every other reader.
    /// </summary>
    public List<int> resAttrIndexLst = new List<int>();
    public List<int> developAttrIndexLst = new List<int>();
    public List<int> militaryAttrIndexLst = new List<int>();
    public List<int> defendAttrIndexLst = new List<int>();
    
    /// <summary>
    /// UpdateHeroAttrDic replaces this map as a whole, and GetHeroAttrByID reads it.
    /// </summary>
    private Dictionary<int, int> heroAttrDic = new Dictionary<int, int>();
    #endregion

    #region war report param
    /// <summary>
    /// HandleShowLordDetailWin sets this and HandleQueryLordDetailResp clears it after pushing the
    /// window, so only the detail response that follows a show request opens the window.
    /// </summary>
    public bool isOpenLordDetailWindow
    {
        get;
        set;
    }

    #endregion

    #region function

    public void UpdateHeroAttrDic(List<AttrKV> kvLst)
    {
        // Clearing first makes each call a full replacement, not a merge, so values from an older
        // list do not linger.
        heroAttrDic.Clear();

        for (int i = 0; i < kvLst.Count; i++)
        {
            AttrKV kv = kvLst[i];
            // Dictionary.Add throws ArgumentException on an id seen twice in kvLst, and the
            // entries added before it stay in the map.
            heroAttrDic.Add(kv.id, kv.value);
        }
    }

    /// <summary>
    /// An unknown id gives false with val set to 0, so a caller can tell a missing attribute from
    /// one whose value is 0.
    /// </summary>
    public bool GetHeroAttrByID(int id, out int val)
    {
        if (heroAttrDic.ContainsKey(id))
        {
            val = heroAttrDic[id];
            return true;
        }

        val = 0;
        return false;
    }

    public void UpdateChangeNameState(bool state)
    {
        isLordChangeName = state;
    }

    public void UpdateChangeIconState(bool state)
    {
        isLordChangeIcon = state;
    }

    public void UpdateLordName(string name)
    {
        lordName = name;
    }

    public string GetLordName()
    {
        return lordName;
    }

    public void UpdateLordIconID(int id)
    {
        lordIconID = id;
    }

    public int GetLordIconID()
    {
        return lordIconID;
    }

    /// <summary>
    /// The name is the row's Index field. A missing row is logged and gives an empty string.
    /// </summary>
    public string GetAttrName(int id)
    {
        AttributePB attributeData = TableDataMgr.GetTable<AttributeTable>().GetData(id);
        if (attributeData == null)
        {
            Debuger.LogError("attributeData is null");
            return string.Empty;
        }
        return attributeData.Index;
    }

    public int IsPercent(int id)
    {
        AttributePB attributeData = TableDataMgr.GetTable<AttributeTable>().GetData(id);
        return attributeData.IsPercent;
    }
    /// <summary>
    /// Passing (int)AttrViewType.AttrViewType_Military returns militaryAttrIndexLst itself, not a
    /// copy. Any value outside the four groups is logged and gives null.
    /// </summary>
    public List<int> GetAttrList(int type)
    {
        switch (type)
        {
            case (int)AttrViewType.AttrViewType_Res:
                return resAttrIndexLst;

            case (int)AttrViewType.AttrViewType_Develop:
                return developAttrIndexLst;

            case (int)AttrViewType.AttrViewType_Military:
                return militaryAttrIndexLst;

            case (int)AttrViewType.AttrViewType_Defend:
                return defendAttrIndexLst;

            default:
                Debuger.LogError("LordDataCenter GetAttrLst() Exception Attr Type!");
                return null;
        }
    }

    /// <summary>
    /// Builds a new list in the fixed order resource, develop, military, defend, without removing
    /// duplicates. For example, groups of 2, 3, 1 and 0 ids give 6 ids, with the resource ids at
    /// indices 0 and 1.
    /// </summary>
    public List<int> GetTotalList()
    {
        List<int> totalAttrIndexLst = new List<int>();
        for (int i = 0; i < resAttrIndexLst.Count; i++)
        {
            totalAttrIndexLst.Add(resAttrIndexLst[i]);
        }
        for (int i = 0; i < developAttrIndexLst.Count; i++)
        {
            totalAttrIndexLst.Add(developAttrIndexLst[i]);
        }
        for (int i = 0; i < militaryAttrIndexLst.Count; i++)
        {
            totalAttrIndexLst.Add(militaryAttrIndexLst[i]);
        }
        for (int i = 0; i < defendAttrIndexLst.Count; i++)
        {
            totalAttrIndexLst.Add(defendAttrIndexLst[i]);
        }
        return totalAttrIndexLst;
    }

    public void InitAttrID()
    {
        resAttrIndexLst.Clear();
        developAttrIndexLst.Clear();
        militaryAttrIndexLst.Clear();
        defendAttrIndexLst.Clear();

        // Only attribute rows of the PlayerAttr view are loaded, and each row's Type then picks
        // its group.
        int view = (int)AttrViewType.AttrViewType_PlayerAttr;

        List<AttributePB> attrLst = TableDataMgr.GetTable<AttributeTable>().GetDataByViewType(view);
        for (int i = 0; i < attrLst.Count; i++)
        {
            switch (attrLst[i].Type)
            {
                case (int)AttrViewType.AttrViewType_Res:
                    resAttrIndexLst.Add(attrLst[i].ID);
                    break;

                case (int)AttrViewType.AttrViewType_Develop:
                    developAttrIndexLst.Add(attrLst[i].ID);
                    break;

                case (int)AttrViewType.AttrViewType_Military:
                    militaryAttrIndexLst.Add(attrLst[i].ID);
                    break;

                case (int)AttrViewType.AttrViewType_Defend:
                    defendAttrIndexLst.Add(attrLst[i].ID);
                    break;
                // A row whose Type matches none of the four groups is logged and left out of every
                // list.
                default:
                    Debuger.LogError("LordDataCenter InitAttrID() Exception Attr Type!");
                    break;
            }
        }
    }
    #endregion
}
