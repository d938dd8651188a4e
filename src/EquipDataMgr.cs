/*
 * Keeps one player's equipment state in memory: active equipment (one per part type, keyed by
 * serial id), the bag of inactive pieces, another lord's active equipment, and a list of newly
 * arrived serial ids. Changes to active, bag or new-arrival data clear a cached sorted list of
 * active plus bag items, which GetEquipsBagData rebuilds on demand and GetBlockData slices into
 * rows. Forging checks parse a recipe's requirement strings from EquipLvTable, count stock in the
 * bag or through ServerDataMgr, and store per-recipe cards in _forgeDependency. Tooltip helpers
 * turn a serial id into a config id and build header and attribute text from ItemTable,
 * EquipLvTable and AttributeTable. The constructor runs Init, which reads EquipPartTable, so the
 * tables must be readable before the singleton is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SoltaTo.PB;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using UnityEngine;

public class EquipDataMgr : Singleton<EquipDataMgr>
{
    #region 数据结构
    /// <summary>
    /// Header data for an item tooltip, filled by GetUpperInfoBySvrId; equipLvl is -1 when
    /// EquipLvTable has no row, and needTime stays 0 unless such a row exists.
    /// </summary>
    public class UpperInfo
    {
        public string equipName;
        public int equipLvl;
        public int equipQuality;
        public string equipIcon;
        public int needTime;
    }

    /// <summary>
    /// Attribute text for a tooltip: both strings hold one entry per line, so line N of
    /// attributeDescs matches line N of attributeNumbers.
    /// </summary>
    public class LowerInfo
    {
        public string attributeDescs;
        public string attributeNumbers;
    }

    /// <summary>
    /// One requirement of a forge recipe: the required item's cfg id, how many the recipe needs,
    /// and how many are held at the moment of the check.
    /// </summary>
    public class ItemForgeDependency
    {
        /// <summary>
        /// Stock is captured when the card is built, so a card goes stale once the bag or inventory
        /// changes; CheckForgeDependency rebuilds the cards.
        /// </summary>
        public ItemForgeDependency(int id, int neednum, int count)
        {
            cfgId = id;
            needNum = neednum;
            stockNum = count;
        }

        //检查材料是否满足需求
        public bool PassDepend
        {
            get
            {
                return (stockNum >= needNum);
            }
        }

        public int cfgId { get; set; }
        public int needNum { get; set; }
        public int stockNum { get; set; }
    }
    #endregion

    #region 字段
    /// <summary>
    /// Keyed by ser_id; AddToActiveEquips keeps at most one entry per type.
    /// </summary>
    private Dictionary<int, EquipVO> ActiveEquips = new Dictionary<int, EquipVO>();         //己激活装备
    /// <summary>
    /// Holds another lord's active equipment, used when tooltips are built with otherLord set; it
    /// is not part of AllEquipsBag or the sorted cache.
    /// </summary>
    private Dictionary<int, EquipVO> OthersActiveEquips = new Dictionary<int, EquipVO>();         //己激活装备
    private Dictionary<int, EquipVO> EquipsBag = new Dictionary<int, EquipVO>();            //非激活装备包内物品
    /// <summary>
    /// Serial ids flagged as new; sortFun places these first, so adding one clears the sorted
    /// cache.
    /// </summary>
    private List<int> NewArrivals = new List<int>();                                        //新装备列表
    /// <summary>
    /// Keyed by the recipe's cfg id; each list holds the requirement cards from the last
    /// CheckForgeDependency call for that recipe.
    /// </summary>
    private Dictionary<int, List<ItemForgeDependency>> _forgeDependency = new Dictionary<int, List<ItemForgeDependency>>();     //锻造依赖关系 偏表 物品id 
    private MakeEquipChangePush svrPushEquipInfo;                                           //制作装备变化推送
    /// <summary>
    /// Stays null until ReadEquipIdType gets past its table check; GetTestEquips enumerates it.
    /// </summary>
    public EquipPartID[] all_id { get; private set; }
    private System.Comparison<EquipVO> preSortFun;                                          //预排序方法
    private System.Comparison<EquipVO> sortFun;                                             //排序方法
    /// <summary>
    /// Cached result of SortAllEquips; null means stale, and every bag or active mutation sets it
    /// to null so the next GetEquipsBagData re-sorts.
    /// </summary>
    private List<EquipVO> SortedAllEquipsBag;
    /// <summary>
    /// Maps each part id in all_id to the Type column of its EquipPartTable row, which
    /// GetForgeItemsList matches against EquipLvTable.PartType.
    /// </summary>
    public Dictionary<EquipPartID, int> equipIdType { get; private set; }
    public EquipInfo collectableEquip { get; set; }
    
    /// <summary>
    /// Builds the whole merged list on each read, so this costs as much as AllEquipsBag.
    /// </summary>
    public int TotalCount
    {
        get
        {
            return AllEquipsBag == null ? 0 : AllEquipsBag.Count;
        }
    }

    public List<EquipVO> AllEquipsBag
    {
        get
        {
            // Returns a fresh list with active items first, then bag items; Contains skips an
            // object already added, so an item present in both dictionaries appears once.
            List<EquipVO> allLst = new List<EquipVO>();
            foreach (var item in ActiveEquips.Values)
            {
                if (!allLst.Contains(item))
                {
                    allLst.Add(item);
                }
            }
            foreach (var item in EquipsBag.Values)
            {
                if (!allLst.Contains(item))
                {
                    allLst.Add(item);
                }
            }
            
            return allLst;
        }
    }

    /// <summary>
    /// Works on the fresh list from AllEquipsBag, so sorting never reorders the dictionaries; the
    /// result is cached until the next mutation.
    /// </summary>
    private void SortAllEquips()
    {
        var lst = AllEquipsBag;
        lst.Sort(preSortFun);
        lst.Sort(sortFun);
        SortedAllEquipsBag = lst;
    }
    #endregion

    /// <summary>
    /// Init reads tables, so constructing the singleton before the tables load leaves equipIdType
    /// empty and all_id null.
    /// </summary>
    public EquipDataMgr()
    {
        Init();
    }

    public void SetSvrPush(MakeEquipChangePush push)
    {
        svrPushEquipInfo = push;
    }

    public MakeEquipChangePush GetSvrPush()
    {
        return svrPushEquipInfo;
    }

    public void ClearSvrPush()
    {
        svrPushEquipInfo = null;
    }

    /// <summary>
    /// Copy of the active equipment ordered by sortFun; AddToActiveEquips reads it to find the item
    /// of the same type.
    /// </summary>
    public List<EquipVO> AllActiveEquips
    {
        get
        {
            List<EquipVO> actives = new List<EquipVO>();
            foreach (var item in ActiveEquips.Values)
            {
                actives.Add(item);
            }

            actives.Sort(this.sortFun);

            return actives;
        }
    }

    /// <summary>
    /// Unsorted copy, in dictionary order.
    /// </summary>
    public List<EquipVO> AllOtherActiveEquips
    {
        get
        {
            List<EquipVO> actives = new List<EquipVO>();
            foreach (var item in OthersActiveEquips.Values)
            {
                actives.Add(item);
            }
            
            return actives;
        }
    }

    public Dictionary<int, List<ItemForgeDependency>> ForgeDependency
    {
        get
        {
            return _forgeDependency;
        }
    }

    public void Init()
    {
        // Only ActiveEquips is replaced here; the bag, other lord's equipment, new arrivals and
        // forge cards keep their contents.
        ActiveEquips = new Dictionary<int, EquipVO>();

        preSortFun = delegate(EquipVO a, EquipVO b) { return a.ser_id.CompareTo(b.ser_id); };
        sortFun = delegate(EquipVO a, EquipVO b)
        {
            // Flags are read at compare time, so a list sorted before a flag changes keeps its old
            // order until sorted again.
            int isNewA = ExistingNewArrive(a.ser_id) ? 1 : 0;
            int isNewB = ExistingNewArrive(b.ser_id) ? 1 : 0;
            // An item whose cfg_id is missing from EquipLvTable sorts after items that have a row.
            EquipLvPB equipA = TableDataMgr.GetTable<EquipLvTable>().GetData(a.cfg_id);
            EquipLvPB equipB = TableDataMgr.GetTable<EquipLvTable>().GetData(b.cfg_id);
            if (equipA == null || equipB == null)
            {
                // When either row is missing, the new flag still decides first; two rowless items
                // then compare by cfg_id, and one rowless item goes after the other.
                int irNew = isNewB.CompareTo(isNewA);
                if (irNew != 0)
                {
                    return irNew;
                }
                if (equipA == null && equipB == null)
                {
                    return a.cfg_id.CompareTo(b.cfg_id);
                }
                return equipA == null ? 1 : -1;
            }

            //新物品 - 装备等级 - 部位 - 品阶 - ID (优先级从高往低)
            int ir1 = isNewB.CompareTo(isNewA);
            // Higher level sorts first because b is compared to a; e.g. Lv 30 against Lv 20 gives
            // -1, putting the Lv 30 item ahead.
            int ir2 = equipB.Lv.CompareTo(equipA.Lv);
            int ir3 = equipA.SubType.CompareTo(equipB.SubType);
            int ir4 = equipA.PartType.CompareTo(equipB.PartType);
            int ir5 = equipA.ID.CompareTo(equipB.ID);
            // The nesting checks PartType (ir4) before SubType (ir3), so part order outranks
            // SubType; ID breaks the last tie in ascending order.
            if (ir1 == 0)
            {
                if (ir2 == 0)
                {
                    if (ir4 == 0)
                    {
                        if (ir3 == 0)
                        {
                            return ir5;
                        }
                        else
                        {
                            return ir3;
                        }
                    }
                    else
                    {
                        return ir4;
                    }
                }
                else
                {
                    return ir2;
                }
            }
            else
            {
                return ir1;
            }
        };

        ReadEquipIdType();
    }

    public void ReadEquipIdType()
    {
        // Rebuilt from scratch, so a second call does not hit duplicate-key errors from Add.
        equipIdType = new Dictionary<EquipPartID, int>();

        List<EquipPartPB> equipParts = TableDataMgr.GetTable<EquipPartTable>().GetAllData();
        if (equipParts == null || equipParts.Count == 0)
        {
            Debuger.LogError("ReadEquipIdType - Could not get table: EquipPartTable. Or record is null.");
            return;
        }

        // The six parts are checked in this order; a missing one stops the loop and leaves
        // equipIdType holding only the parts before it.
        all_id = new EquipPartID[] { EquipPartID.TouKui, EquipPartID.KaiJia, EquipPartID.XieZi, EquipPartID.WuQi, EquipPartID.ShouTao, EquipPartID.XiangLian };
        foreach (var id in all_id)
        {
            EquipPartPB data = equipParts.Find(x => x.ID == (int)id);
            if (data == null)
            {
                Debuger.LogError("ReadEquipIdType Could not find record for id:" + id);
                return;
            }

            equipIdType.Add(id, data.Type);
        }
    }
    public void InitActiveEquips(List<EquipVO> actvies)
    {
        // A null or empty list leaves the current active equipment untouched instead of clearing
        // it.
        if (actvies != null && actvies.Count > 0)
        {
            ActiveEquips.Clear();
            foreach (var v in actvies)
            {
                // Goes through AddToActiveEquips so the one-per-type rule holds even if the list
                // has two items of one type.
                AddToActiveEquips(v);
            }
        }
    }

    public void InitOthersActiveEquips(List<EquipVO> actvies)
    {
        if (actvies != null && actvies.Count > 0)
        {
            OthersActiveEquips.Clear();
            foreach (var v in actvies)
            {
                AddToOthersActiveEquips(v);
            }
        }
    }

    /// <summary>
    /// Overload for network data: each EquipInfo is converted with GetEquipVO before being stored.
    /// </summary>
    public void InitOthersActiveEquips(List<EquipInfo> actvies)
    {
        if (actvies != null && actvies.Count > 0)
        {
            OthersActiveEquips.Clear();
            foreach (var v in actvies)
            {
                EquipVO eVO = GetEquipVO(v);
                AddToOthersActiveEquips(eVO);
            }
        }
    }

    #region 锻造列表逻辑
    /// <summary>
    /// Builds one entry per EquipLvTable row of the given part up to a level cap; the entries are
    /// built from table rows, not from the bag.
    /// </summary>
    public List<EquipVO> GetForgeItemsList(int lordLvl, EquipPartID type)
    {
        List<EquipLvPB> equips = TableDataMgr.GetTable<EquipLvTable>().GetAllData();
        if (equips == null)
        {
            Debuger.LogError("GetForgeItemsList - Could not find data in EquipLvTable!");
            return null;
        }
        
        // Rounds up to the next multiple of 5 strictly above lordLvl: 12 gives (2+1)*5 = 15, 15
        // gives (3+1)*5 = 20, 0 gives 5.
        int baseLvl = (lordLvl / 5 + 1) * 5;
        // equipIdType[type] throws KeyNotFoundException if ReadEquipIdType did not store this
        // part.
        List<EquipLvPB> target = equips.FindAll(x => x.Lv <= baseLvl && x.PartType == equipIdType[type]);
        if (target == null)
        {
            Debuger.LogError("GetForgeItemsList - Could not find data in EquipLvTable for type:" + equipIdType[type]);
            return null;
        }
        List<EquipVO> targetItems = new List<EquipVO>();
        foreach (var item in target)
        {
            EquipVO equip = new EquipVO();
            // ser_id is set to the table ID, so GetCfgID's fallback of returning ser_id yields the
            // right cfg id for these entries.
            equip.ser_id = item.ID;
            equip.cfg_id = item.ID;
            equip.type = (int)type;
            targetItems.Add(equip);
        }
        return targetItems;
    }

    /// <summary>
    /// Rebuilds the requirement cards for one recipe and returns true only if every card has enough
    /// stock.
    /// </summary>
    public bool CheckForgeDependency(int cfg_id)
    {
        // Clears earlier cards first; without this, each call would append duplicates and old
        // stock counts would still count.
        ResetForgeDependency(cfg_id);
        EquipLvPB data = TableDataMgr.GetTable<EquipLvTable>().GetDataByID(cfg_id);
        if (data == null)
        {
            Debuger.LogError("GetForgeItemsList - Could not find data in EquipLvTable!");
            return false;
        }

        if (!string.IsNullOrEmpty(data.NeedEquip))
        {
            // Format is pairs joined by '|', each "cfgId,count"; e.g. "7,2|9,1" yields two cards
            // needing 2 of 7 and 1 of 9.
            string[] needEquips = data.NeedEquip.Split('|');
            foreach (var item in needEquips)
            {
                string[] needPair = item.Split(',');
                // Convert.ToInt32 throws on non-numeric text, and a pair without a comma makes
                // needPair[1] throw IndexOutOfRangeException.
                int itemCfgID = Convert.ToInt32(needPair[0]);
                int itemNeedNum = Convert.ToInt32(needPair[1]);
                // Only inactive bag pieces count; an equipped copy of the required equipment is
                // not included.
                int stockNum = CheckSingleEquipDependency(itemCfgID);
                ItemForgeDependency itemCard = new ItemForgeDependency(itemCfgID, itemNeedNum, stockNum);
                AddToForgeDependency(cfg_id, itemCard);
            }
        }

        if (!string.IsNullOrEmpty(data.NeedItems))
        {
            string[] needItems = data.NeedItems.Split('|');
            foreach (var item in needItems)
            {
                string[] needMaterialPair = item.Split(',');
                int materialCfgID = Convert.ToInt32(needMaterialPair[0]);
                int materialNeedNum = Convert.ToInt32(needMaterialPair[1]);
                // Materials are counted from the server inventory instead of the equipment bag.
                int stockNum = CheckMaterialStockNum(materialCfgID);
                ItemForgeDependency materialCard = new ItemForgeDependency(materialCfgID, materialNeedNum, stockNum);
                AddToForgeDependency(cfg_id, materialCard);
            }
        }

        return PassForgeDependency(cfg_id);
    }

    /// <summary>
    /// Counts bag items with this cfg id; GetEquipsByCfgID also sorts them, which does not change
    /// the count.
    /// </summary>
    public int CheckSingleEquipDependency(int cfgId)
    {
        var equips = GetEquipsByCfgID(cfgId);
        return equips.Count;
    }

    /// <summary>
    /// Keeps the key with an empty list, so PassForgeDependency then sees an entry even when the
    /// recipe lists no requirements.
    /// </summary>
    void ResetForgeDependency(int cfgID)
    {
        if (_forgeDependency.ContainsKey(cfgID))
        {
            _forgeDependency[cfgID].Clear();
        }
    }

    void AddToForgeDependency(int forgeCfgId, ItemForgeDependency ifd)
    {
        if (!_forgeDependency.ContainsKey(forgeCfgId))
        {
            _forgeDependency.Add(forgeCfgId, new List<ItemForgeDependency>());
        }

        _forgeDependency[forgeCfgId].Add(ifd);
    }

    /// <summary>
    /// No entry for the recipe gives false; otherwise each card needs stock at least equal to its
    /// need, and an empty list passes.
    /// </summary>
    bool PassForgeDependency(int forgeCfgID)
    {
        if (!_forgeDependency.ContainsKey(forgeCfgID))
        {
            return false;
        }

        foreach (var itemCard in _forgeDependency[forgeCfgID])
        {
            if (itemCard.needNum > itemCard.stockNum)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns 0 when ItemTable has no row for the id, without asking ServerDataMgr.
    /// </summary>
    public int CheckMaterialStockNum(int cfgId)
    {
        var m = TableDataMgr.GetTable<ItemTable>().GetDataByID(cfgId);
        if (m == null)
        {
            Debuger.LogError("CheckSingleMaterialDependency - Could not find data in EquipLvTable!");
            return 0;
        }

        return Singleton<ServerDataMgr>.Instance.GetItemInfoNum(cfgId);
    }
    #endregion

    #region 数据的增删改逻辑

    public void AddToActiveEquips(EquipVO ev)
    {


        // Finds an active item of the same type; removing it before adding keeps one active item
        // per type, so activating a new helmet replaces the old one.
        var actives = AllActiveEquips.FindAll(x => x.type == ev.type);
        if (actives != null && actives.Count > 0)
        {
            ActiveEquips.Remove(actives[0].ser_id);
            SortedAllEquipsBag = null;
        }

        // If the same ser_id is already active (and was just removed as the same-type item), this
        // re-adds the passed object in its place.
        if (!ActiveEquips.ContainsKey(ev.ser_id))
        {
            ActiveEquips.Add(ev.ser_id, ev);
            SortedAllEquipsBag = null;
        }
    }

    public void AddToOthersActiveEquips(EquipVO ev)
    {
        // Stops right after the removal; continuing to enumerate a dictionary after changing it
        // would throw.
        foreach (var actives in OthersActiveEquips.Values)
        {
            if (actives.type == ev.type)
            {
                OthersActiveEquips.Remove(actives.ser_id);
                break;
            }
        }

        if (!OthersActiveEquips.ContainsKey(ev.ser_id))
        {
            OthersActiveEquips.Add(ev.ser_id, ev);
        }
    }

    /// <summary>
    /// Logs with Unity's Debug when the serial id is not active, leaving state unchanged.
    /// </summary>
    public void RemoveActiveEquip(EquipVO ev)
    {
        if (ActiveEquips.ContainsKey(ev.ser_id))
        {
            ActiveEquips[ev.ser_id] = null;
            ActiveEquips.Remove(ev.ser_id);
            SortedAllEquipsBag = null;
        }
        else
        {
            Debug.LogErrorFormat("RemoveActiveEquip could not find serid:{0}", ev.ser_id);
        }
    }

    /// <summary>
    /// Each item goes through the single overload, so duplicates are logged and skipped, not
    /// overwritten.
    /// </summary>
    public void AddToEquipBag(List<EquipVO> evs)
    {
        foreach (var item in evs)
        {
            AddToEquipBag(item);
        }
        SortedAllEquipsBag = null;
    }

    public void AddToEquipBag(EquipVO ev)
    {
        if (!EquipsBag.ContainsKey(ev.ser_id))
        {
            EquipsBag.Add(ev.ser_id, ev);
            SortedAllEquipsBag = null;
        }
        else
        {
            // The existing entry is kept; the new object is dropped.
            Debuger.LogError("AddToEquipBag err: serID:{0} already exists!", ev.ser_id);
        }
    }

    /// <summary>
    /// Missing ids are ignored silently, unlike RemoveActiveEquip.
    /// </summary>
    public void RemoveFromEquipBag(EquipVO ev)
    {
        if (EquipsBag.ContainsKey(ev.ser_id))
        {
            EquipsBag[ev.ser_id] = null;
            EquipsBag.Remove(ev.ser_id);
            SortedAllEquipsBag = null;
        }
    }
    #endregion

    /// <summary>
    /// Resolves the serial id to a cfg id, then fills the header from ItemTable (and EquipLvTable
    /// for PosType 2); other PosType values give null.
    /// </summary>
    public UpperInfo GetUpperInfoBySvrId(int ser_id, bool otherLord = false)
    {
        // For forge entries and other ids not found, GetCfgID returns ser_id itself, so a cfg id
        // passed here works too.
        int cfg_id = GetCfgID(ser_id, otherLord);
        string desc;
        ItemPB itemCfg = Singleton<EquipDataMgr>.Instance.GetItemInfo(cfg_id, out desc);
        // PosType 2 is the same value UpdateItem accepts as equipment; these also get level and
        // build time from EquipLvTable.
        if (itemCfg.PosType == 2)
        {
            ItemPB cfg = TableDataMgr.GetTable<ItemTable>().GetDataByID(cfg_id);
            if (cfg == null)
            {
                Debuger.LogError("GetUpperInfoByCfgId - Could not find data in ItemTable for id:" + cfg_id);
                return null;
            }
            UpperInfo info = new UpperInfo();
            info.equipName = UIUtil.XLAT(cfg.Name);
            info.equipQuality = cfg.Quality;
            info.equipIcon = cfg.Icon;
            EquipLvPB cfg2 = TableDataMgr.GetTable<EquipLvTable>().GetDataByID(cfg_id);
            if (cfg2 == null)
            {
                // No level row: level shows -1 and needTime stays 0.
                info.equipLvl = -1;
            }
            else
            {
                info.equipLvl = cfg2.Lv;
                info.needTime = cfg2.NeedTime;
            }
            return info;
        }
        else if (itemCfg.PosType == 3)
        {
            // PosType 3 items take name, icon and quality straight from the ItemTable row; level
            // is -1 and needTime 0.
            UpperInfo info = new UpperInfo();
            info.equipName = UIUtil.XLAT(itemCfg.Name);
            info.equipLvl = -1;
            info.equipIcon = itemCfg.Icon;
            info.equipQuality = itemCfg.Quality;
            return info;
        }
        return null;
    }

    public LowerInfo GetLowerInfoBySvrId(int ser_id, bool otherLord = false)
    {
        // Same lookup as GetUpperInfoBySvrId; PosType 2 lists table attributes, PosType 3 shows
        // the item's translated text, others give null.
        int cfg_id = GetCfgID(ser_id, otherLord);
        string desc;
        ItemPB itemCfg = Singleton<EquipDataMgr>.Instance.GetItemInfo(cfg_id, out desc);

        if (itemCfg.PosType == 2)
        {
            EquipLvPB cfg = TableDataMgr.GetTable<EquipLvTable>().GetDataByID(cfg_id);
            if (cfg == null || String.IsNullOrEmpty(cfg.Attrs))
            {
                Debuger.LogError("GetLowerInfoByCfgId - Could not find data in EquipLvTable for id:" + cfg_id);
                return null;
            }

            StringBuilder sbTipsDestriction = new StringBuilder();
            StringBuilder sbTipsNumber = new StringBuilder();

            // Attrs holds pairs joined by '|', each "attributeIndex,value"; the index looks up
            // AttributeTable and is also the translation key for the label.
            string[] strs = cfg.Attrs.Split('|');
            foreach (string s in strs)
            {
                string[] strSingle = s.Split(',');
                AttributePB attribute = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(strSingle[0]);
                bool isPercentage = false;
                if (attribute == null)
                {
                    Debuger.LogError("GetLowerInfoByCfgId - Could not find data in AttributeTable for index:" + strSingle[0]);
                }
                else
                {
                    isPercentage = attribute.IsPercent == 1;
                }
                // Percentage values are stored in ten-thousandths: 1500 becomes 0.15 and prints as
                // "15.00%"; without an AttributeTable row the raw value is shown.
                sbTipsNumber.AppendLine(isPercentage ? ((Convert.ToDouble(strSingle[1]) / 10000d).ToString("0.00%")) : strSingle[1]);
                // AppendLine on both builders keeps each label on the same line number as its
                // value.
                sbTipsDestriction.AppendLine(UIUtil.XLAT(strSingle[0]));
            }

            LowerInfo info = new LowerInfo();
            info.attributeDescs = sbTipsDestriction.ToString();
            info.attributeNumbers = sbTipsNumber.ToString();
            return info;
        }
        else if (itemCfg.PosType == 3)
        {
            LowerInfo info = new LowerInfo();
            info.attributeDescs = desc;
            info.attributeNumbers = string.Empty;
            return info;
        }
        return null;
    }

    public ItemForgeDependency GetItemDependInfor(int forgeCfgID, int itemId)
    {
        return _forgeDependency[forgeCfgID][itemId];
    }

    /// <summary>
    /// 传入cfgID返回物品的信息，以及出参可以返回物品的描述
    /// </summary>
    /// <param name="cfgID"></param>
    /// <param name="desc"></param>
    /// <returns>返回物品的表行对象</returns>
    public ItemPB GetItemInfo(int cfgID, out string desc)
    {
        // Set before the lookup so callers get an empty description when the row is missing.
        desc = string.Empty;
        ItemPB itempb = TableDataMgr.GetTable<ItemTable>().GetDataByID(cfgID);
        if (itempb == null)
        {
            Debuger.LogError("GetItemInfo - Could not find data in ItemTable for id:" + cfgID);
            return null;
        }
        desc = UIUtil.XLAT(itempb.Txt);
        return itempb;
    }

    /// <summary>
    /// Returns the first match in dictionary order; the one-per-type rule means there is at most
    /// one.
    /// </summary>
    public EquipVO GetActiveEquipByType(int type)
    {
        foreach (var item in ActiveEquips.Values)
        {
            if (item.type == type)
            {
                return item;
            }
        }
        return null;
    }

    public EquipVO GetOthersActiveEquipByType(int type)
    {
        foreach (var item in OthersActiveEquips.Values)
        {
            if (item.type == type)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// TryGetValue leaves ev null when the serial id is not active.
    /// </summary>
    public EquipVO GetActiveEquipBySvrID(int ser_id)
    {
        EquipVO ev = null;
        ActiveEquips.TryGetValue(ser_id, out ev);
        return ev;
    }

    /// <summary>
    /// Looks only in the inactive bag; active items are found with GetActiveEquipBySvrID.
    /// </summary>
    public EquipVO GetEquipBySerID(int ser_id)
    {
        EquipVO ev = null;
        EquipsBag.TryGetValue(ser_id, out ev);
        return ev;
    }

    /// <summary>
    /// Bag-only match by cfg id, ordered by sortFun.
    /// </summary>
    public List<EquipVO> GetEquipsByCfgID(int cfg_id)
    {
        List<EquipVO> evs = new List<EquipVO>();
        foreach (var item in EquipsBag.Values)
        {
            if (item.cfg_id == cfg_id)
            {
                evs.Add(item);
            }
        }
        evs.Sort(sortFun);
        return evs;
    }

    /// <summary>
    /// Bag-only match by part type, ordered by sortFun.
    /// </summary>
    public List<EquipVO> GetEquipsByType(int type)
    {
        List<EquipVO> evs = new List<EquipVO>();
        foreach (var item in EquipsBag.Values)
        {
            if (item.type == type)
            {
                evs.Add(item);
            }
        }
        evs.Sort(sortFun);
        return evs;
    }

    List<EquipVO> GetOtherLordActiveEquips()
    {
        if (OthersActiveEquips == null)
        {
            return null;
        }
        List<EquipVO> list = new List<EquipVO>();
        foreach (var item in OthersActiveEquips.Values)
        {
            list.Add(item);
        }
        return list;
    }



    /// <summary>
    /// Searches the player's active and bag items, or the other lord's active items when otherLord
    /// is set, for the serial id.
    /// </summary>
    int GetCfgID(int ser_id, bool otherLord = false)
    {
        List<EquipVO> lst = otherLord ? GetOtherLordActiveEquips() : AllEquipsBag;
        if (lst == null)
        {
            // Only reached when the chosen list is null.
            return -1;
        }
        foreach (var item in lst)
        {
            if (item.ser_id == ser_id)
            {
                return item.cfg_id;
            }
        }
        // Not found: the id is returned as is, which suits forge entries whose ser_id equals their
        // cfg id.
        return ser_id;
    }

    /// <summary>
    /// Field-for-field copy to the network type; GetEquipVO does the reverse.
    /// </summary>
    public EquipInfo GetEquipInfo(EquipVO equip)
    {
        EquipInfo ei = new EquipInfo()
        {
            cfg_id = equip.cfg_id,
            ser_id = equip.ser_id,
            num = equip.num,
            type = equip.type,
        };
        return ei;
    }

    public List<EquipVO> GetEquipVO(List<EquipInfo> eis)
    {
        List<EquipVO> evs = new List<EquipVO>();
        foreach (var ei in eis)
        {
            EquipVO ev = GetEquipVO(ei);
            evs.Add(ev);
        }

        return evs;
    }

    public EquipVO GetEquipVO(EquipInfo e)
    {
        EquipVO ev = new EquipVO()
        {
            cfg_id = e.cfg_id,
            type = e.type,
            ser_id = e.ser_id,
            num = e.num,
        };

        return ev;
    }

    /// <summary>
    /// Returns one row of BagViewCol slots from the sorted bag view; index is 1-based and must be
    /// at least 1, since 0 gives negative positions that throw.
    /// </summary>
    public List<ItemBase> GetBlockData(int index, int BagViewCol)
    {
        List<ItemBase> block = new List<ItemBase>();

        List<ItemBase> lst = GetEquipsBagData();
        int count = lst.Count;
        for (int i = 0; i < BagViewCol; i++)
        {
            // Row index 2 with 5 columns reads positions 5 to 9.
            int delt = (index - 1) * BagViewCol + i;
            if (delt < count)
            {
                block.Add(lst[delt]);
            }
            else
            {
                // Slots past the end hold null so every row has exactly BagViewCol entries.
                block.Add(null);
            }
        }
        
        return block;
    }

    /// <summary>
    /// Re-sorts only when the cache was cleared, then wraps each item as an ItemBase of cfg and
    /// serial id.
    /// </summary>
    List<ItemBase> GetEquipsBagData()
    {
        if (SortedAllEquipsBag == null)
        {
            SortAllEquips();
        }
        List<EquipVO> all = SortedAllEquipsBag;
        List<ItemBase> ret = new List<ItemBase>();
        foreach (var item in all)
        {
            ret.Add(new ItemBase(item.cfg_id, item.ser_id));
        }
        return ret;
    }

    /// <summary>
    /// 获取装备的部位type通过cfgID
    /// </summary>
    /// <param name="cfgID"></param>
    /// <returns></returns>
    public int GetPartTypeByCfgID(int cfgID)
    {
        EquipLvPB data = TableDataMgr.GetTable<EquipLvTable>().GetDataByID(cfgID);
        if (data == null)
        {
            Debuger.LogError("GetPartTypeByCfgID failed to read from EquipLvTable for id:" + cfgID);
            return -1;
        }

        return data.PartType;
    }

    /// <summary>
    /// Applies server item changes: only PosType 2 items are handled, with count -1 removing from
    /// the bag and 1 adding to it.
    /// </summary>
    public void UpdateItem(List<ItemsField> list)
    {
        foreach (var item in list)
        {

            ItemPB itemInfo = TableDataMgr.GetTable<ItemTable>().GetData(item.item_id);
            if (itemInfo == null)
            {
                continue;
            }
            if (itemInfo.PosType != 2)
            {
                continue;
            }

            EquipVO ev = new EquipVO();
            ev.ser_id = item.ser_id;
            ev.cfg_id = item.item_id;
            ev.num = item.count;
            // GetPartTypeByCfgID gives -1 when EquipLvTable has no row, and that -1 is stored as
            // the type.
            ev.type = GetPartTypeByCfgID(ev.cfg_id);

            // Any count other than -1 or 1 is logged and skipped.
            if (ev.num != -1 && ev.num != 1)
            {
                string msg = string.Format("服务器装备更新变化推的值:{0}, ser_id:{1}, cfg_id:{2}", ev.num, ev.ser_id, ev.cfg_id);
                Debuger.LogError(msg);
                continue;
            }

            if (ev.num == -1)
            {
                //From 服务器：手动删除物品， 但是服务器因为3，4的ServerID设同ID,所以有些时候不是手动删除物品也会走这条分支
                //目前 先屏蔽这种错误
                RemoveFromEquipBag(ev);
            }
            else if (ev.num == 1)
            {
                //From 服务器：手动增加物品
                EquipVO vo = GetEquipBySerID(ev.ser_id);
                // An existing serial id is logged and skipped, so the bag keeps the object it
                // already holds.
                if (vo != null)
                {
                    Debuger.LogError("EquipDataMgr本地数据异常, 装备serID:{0} 本应不存在于EquipsBag中!", ev.ser_id);
                    continue;
                }
                AddToEquipBag(ev);
            }
        }
    }

    /// <summary>
    /// Collects forge entries for every part in all_id; requires ReadEquipIdType to have filled
    /// all_id.
    /// </summary>
    public List<EquipVO> GetTestEquips()
    {
        List<EquipVO> reciepes = new List<EquipVO>();
        // Level 1 is treated as 15, which gives a cap of 20 in GetForgeItemsList.
        int lordLvl = Singleton<UserDataMgr>.Instance.Level == 1 ? 15 : Singleton<UserDataMgr>.Instance.Level;
        foreach (var item in all_id)
        {
            List<EquipVO> reciep = GetForgeItemsList(lordLvl, item);
            // GetRange over the full count copies every entry of the list.
            reciepes.AddRange(reciep.GetRange(0, reciep.Count));
        }
        return reciepes;
    }

    /// <summary>
    /// Same entries as GetTestEquips, converted with GetEquipInfo.
    /// </summary>
    public List<EquipInfo> GetTestEquipsInfo()
    {
        List<EquipVO> reciepsVO = GetTestEquips();
        List<EquipInfo> reciepsInfo = new List<EquipInfo>();
        foreach (var item in reciepsVO)
        {
            reciepsInfo.Add(GetEquipInfo(item));
        }
        return reciepsInfo;
    }

    /// <summary>
    /// Duplicate ids are ignored; a new id clears the sorted cache because sortFun ranks new items
    /// first.
    /// </summary>
    public void AddNewArrive(int serID)
    {
        if (!NewArrivals.Contains(serID))
        {
            NewArrivals.Add(serID);
            SortedAllEquipsBag = null;
        }
    }

    /// <summary>
    /// Removes the new flag and returns whether it was present.
    /// </summary>
    public bool FetchNewArrive(int serID)
    {
        if (NewArrivals.Contains(serID))
        {
            NewArrivals.Remove(serID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Read-only check that sortFun calls for each comparison.
    /// </summary>
    public bool ExistingNewArrive(int serID)
    {
        if (NewArrivals.Contains(serID))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Reverse lookup of equipIdType; returns EquipPartID.None when no part has this type.
    /// </summary>
    public EquipPartID GetEquipPartIdByType(int partType)
    {
        foreach (var kv in equipIdType)
        {
            if (kv.Value == partType)
            {
                return kv.Key;
            }
        }
        return EquipPartID.None;
    }
}
