/*
 * Holds the client state of the private army and the player's current picks for it. VO is the
 * server snapshot (state, count against maximum, highest allowed level, soldier list) and is
 * replaced whole by UpdateVOByResp. selDict holds one pick row per eligible troop id and is built
 * by UpdateDict, which reads VO.MaxGrade, so VO must be set first. The window changes picks
 * through UpdateSelAmt and reads totals through GetSurplus and GetSelTotalAmt. GetSelLst turns the
 * non-zero picks into request items. After the server answers, OnPvtSoliderSuccess copies the
 * picks into VO, and OnRevokePvtSuccess empties it.
 */
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

/// <summary>
/// 设置私人军
/// </summary>
public class PvtSoldierMgr : Singleton<PvtSoldierMgr>
{
    /// <summary>
    /// Keyed by soldier config id. Rows exist only after UpdateDict, so UpdateSelAmt for any other
    /// id only logs an error.
    /// </summary>
    private Dictionary<int, PvtSelVO> selDict = new Dictionary<int, PvtSelVO>();

    public PvtSoldierVO VO { get; set; }

    private SoldierTable mST;
    public SoldierTable ST
    {
        get
        {
            // The soldier table is loaded on first access and cached; the setter can replace the
            // cached table.
            if (mST == null)
            {
                mST = TableDataMgr.GetTable<SoldierTable>();
            }
            return mST;
        }
        set
        {
            mST = value;
        }
    }

    public void OnPvtSoliderSuccess()
    {
        VO.State = PSState.Has;
        // The list is rebuilt from every selDict row, including rows whose pick is 0. For example,
        // picks {101:5, 102:0} give two entries and Prop.num 5. GetSolidersByType drops the zero
        // entries.
        VO.SoldierLst.Clear();
        var itr = selDict.GetEnumerator();
        while (itr.MoveNext())
        {
            SoldierInfo data = new SoldierInfo();
            data.cfg_id = itr.Current.Key;
            data.num = itr.Current.Value.SelAmt;
            VO.SoldierLst.Add(data);
        }
        VO.Prop.num = GetSoldiersAmt(VO.SoldierLst);
    }

    public void OnRevokePvtSuccess()
    {
        VO.State = PSState.No;
        VO.SoldierLst.Clear();
        VO.Prop.num = 0;
    }

    public List<SoldierInfo> GetSolidersByType(int type)
    {
        return VO.SoldierLst.FindAll((SoldierInfo data) => {
            var pb = ST.GetData(data.cfg_id);
            // Each entry's type comes from its table row. Entries with num 0 are dropped, so zero
            // picks copied in by OnPvtSoliderSuccess never show up.
            return pb.Type == type && data.num != 0;
        });
    }

    public void UpdateVOByResp(PrivateSoldierInfoResp resp)
    {
        int num = GetSoldiersAmt(resp.soldiers);
        PvtSoldierVO vo = new PvtSoldierVO();
        // The state depends on the summed count, not on the list length, so a list whose entries
        // are all 0 gives No.
        vo.State = num == 0 ? PSState.No : PSState.Has;
        // The response's list object itself is kept, not a copy, so later changes to SoldierLst
        // also change resp.soldiers.
        vo.SoldierLst = resp.soldiers;
        vo.MaxGrade = resp.max_grade;
        Proportion prop = new Proportion();
        prop.num = (num == 0) ? 0 : num;
        prop.max = resp.max_amt;
        vo.Prop = prop;
        // The whole VO is swapped, so a reference taken to the old VO keeps the old data.
        VO = vo;
    }

    //获取同类型士兵所剩可选额度
    public int GetSurplus(int ID)
    {
        // Starts from the maximum and subtracts the picks of every other id but not this one,
        // which gives the ceiling for this id's own pick. Example: max 100, picks A=30 and B=20,
        // so GetSurplus(A) is 100-20 = 80.
        int surplusAmt = VO.Prop.max;

        var itr = selDict.GetEnumerator();
        while (itr.MoveNext())
        {
            if (itr.Current.Key != ID)
            {
                surplusAmt -= itr.Current.Value.SelAmt;
            }
        }

        return surplusAmt;
    }

    public int GetSelTotalAmt()
    {
        int selAmt = 0;
        var itr = selDict.GetEnumerator();
        while (itr.MoveNext())
        {
            selAmt += itr.Current.Value.SelAmt; 
        }
        return selAmt;
    }

    public bool GetSelState()
    {
        // Returns true at the first positive pick and false when the dictionary is empty.
        var itr = selDict.GetEnumerator();
        while (itr.MoveNext())
        {
            if (itr.Current.Value.SelAmt > 0)
            {
                return true;
            }
        }
        return false;
    }

    private int GetSoldiersAmt(List<SoldierInfo> lst)
    {
        // A null list counts as 0 soldiers.
        if (lst == null) return 0;
        int amt = 0;
        for (int i = 0; i < lst.Count; ++i)
        {
            amt += lst[i].num;
        }
        return amt;
    }

    /// <summary>
    /// Only troops the player has in the city (num not 0), that can march, and whose level is at most
    /// MaxGrade are offered. All picks reset to 0. Needs VO to be set first.
    /// </summary>
    public void UpdateDict()
    {
        selDict.Clear();
        List<SoldierInfo> lst = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        for (int i = 0; i < lst.Count; ++i)
        {
            SoldierPB pb = ST.GetData(lst[i].cfg_id);
            // The row's level is checked against VO.MaxGrade, so VO must already be set here.
            if (lst[i].soldier_state == SoldierInfo.Soldier_State.FLAG && pb.Lv <= VO.MaxGrade && lst[i].num != 0 && pb.CanMarch == 1)
            {
                PvtSelVO vo = new PvtSelVO();
                vo.ID = lst[i].cfg_id;
                vo.Top = lst[i].num;
                vo.SelAmt = 0;
                vo.SortType = pb.SortType;
                vo.Lv = pb.Lv;
                // Dictionary.Add throws ArgumentException if the same id appears twice in the
                // server list.
                selDict.Add(pb.ID, vo);
            }
        }
    }

    public List<PvtSelVO> GetSortedLst()
    {
        List<PvtSelVO> lst = new List<PvtSelVO>(selDict.Values);
        // Puts higher levels first and breaks ties by ascending SortType. Example: (Lv3,Sort2),
        // (Lv5,Sort9), (Lv3,Sort1) sort to Lv5, then Lv3/Sort1, then Lv3/Sort2.
        lst.Sort((PvtSelVO a, PvtSelVO b) => {
            if (a.Lv == b.Lv)
            {
                return a.SortType.CompareTo(b.SortType);
            }
            return b.Lv.CompareTo(a.Lv);
        });
        return lst;
    }

    /// <summary>
    /// Returns the dictionary's own enumerator. If UpdateDict changes selDict during enumeration,
    /// MoveNext throws InvalidOperationException.
    /// </summary>
    public IEnumerator<KeyValuePair<int, PvtSelVO>> GetEnumerator()
    {
        return selDict.GetEnumerator();
    }

    public void UpdateSelAmt(PvtItemVO VO)
    {
        if (!selDict.ContainsKey(VO.ID))
        {
            Debuger.LogError("PvtSoldierMgr UpdateSelAmt No Find ID {0}", VO.ID);
            return;
        }
        selDict[VO.ID].SelAmt = VO.SelAmt; 
    }

    /// <summary>
    /// Only picks that are not 0 become request items; item_id carries the soldier config id and
    /// count carries the pick.
    /// </summary>
    public List<ItemsField> GetSelLst()
    {
        var itr = selDict.GetEnumerator();
        List<ItemsField> lst = new List<ItemsField>();
        while (itr.MoveNext())
        {
            if (itr.Current.Value.SelAmt != 0)
            {
                ItemsField field = new ItemsField();
                field.item_id = itr.Current.Key;
                field.count = itr.Current.Value.SelAmt;
                lst.Add(field);
            }
        }
        return lst;
    }

    public void Sort()
    {
        if (VO.SoldierLst != null)
        {
            VO.SoldierLst.Sort(CompareFunc);
        }
    }

    /// <summary>
    /// Uses the opposite key order from GetSortedLst: rows are grouped by ascending SortType, and
    /// the higher level comes first within a group.
    /// </summary>
    int CompareFunc(SoldierInfo a, SoldierInfo b)
    {
        var ST = PvtSoldierMgr.Instance.ST;
        var dataA = ST.GetData(a.cfg_id);
        var dataB = ST.GetData(b.cfg_id);

        if (dataA.SortType == dataB.SortType)
        {
            return dataB.Lv.CompareTo(dataA.Lv);
        }

        return dataA.SortType.CompareTo(dataB.SortType);
    }
}
