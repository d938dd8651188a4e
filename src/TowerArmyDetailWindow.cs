/*
 * Builds the scrolling detail view for one spotted army, sized by how much the watchtower's level
 * lets the player see. DrawDetail looks up the tower-level config and turns each of its fields
 * into a reveal mode: hidden ("Unknow"), approximate ("≈") or exact. It then clones hidden
 * template rows under the content table in a fixed order: total-troops bar, soldiers, lord,
 * technology and equipment attributes, and then one row per allied member. The table is re-laid
 * out at the end and again whenever a member row expands, because the rows change height.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerArmyDetailWindow : UIFullScreen
{
    public TowerSpyItem headItem;
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    public const string scrollView = "scrollViewBg/scrollView";
    public const string contentTable = "scrollViewBg/scrollView/content";
    CommonHeadBar barPrefab;
    TowerMassMemberInfo memberPrefab;
    TowerDisplayAttr attrPrefab;
    TowerDisplaySoldier soldierPrefab;
    /// <summary>
    /// Registers the named child paths with Trans before anything reads Trans[...]. It then caches
    /// the four templates that sit under the scroll view; they stay inactive and are only ever
    /// cloned. It also sets the shared SoldierDataMgr lion attribute mode to Battle, which
    /// TowerMassMemberInfo sets as well.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(scrollView, closeBtn, backBtn, titleSpr, contentTable);
        headItem = transform.Find("TowerSpyItem").GetComponent<TowerSpyItem>();
        barPrefab = Trans[scrollView].transform.Find("bar").GetComponent<CommonHeadBar>();
        memberPrefab = Trans[scrollView].transform.Find("memberInfo").GetComponent<TowerMassMemberInfo>();
        attrPrefab = Trans[scrollView].transform.Find("displayAttr").GetComponent<TowerDisplayAttr>();
        soldierPrefab = Trans[scrollView].transform.Find("displaySoldier").GetComponent<TowerDisplaySoldier>();
        InitEvent();
        Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
    }
    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }
    void Start()
    {
        SetTitleName(titleSpr, "WatchTower");
    }
    /// <summary>
    /// Sends the PreClose broadcast before the window closes, so any listener can unhook from this
    /// view while it still exists.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
    public void ProcessSpyItem(WarnPlayer march)
    {
        headItem.gameObject.SetActive(true);
        headItem.RefreshView(march, false);
    }
    #region 核心
    /// <summary>
    /// Does nothing when the response has no army_info or the tower level has no WarningItemTable
    /// row. Every call clones new rows and appends them under the content table, in the order the
    /// sections below run.
    /// </summary>
    public void DrawDetail(WarnDetailResp resp)
    {
        TowerDetailArmyInfo armyInfo = resp.army_info;
        if (armyInfo == null)
        {
            return;
        }
        WarningItemPB itemPB = TableDataMgr.GetTable<WarningItemTable>().GetData(armyInfo.towerLv);
        if (itemPB == null)
        {
            return;
        }
        #region 总兵力计算及显示
        CommonHeadBar bar = GetABar();
        string soldierNumStr = string.Empty;
        // SoldierNum selects how the total is shown: 0 gives the localized "Unknow", 1 gives the
        // raw count with a prefix (5230 becomes "≈5230"), and 2 gives the count through
        // DataUtil.NumberFormat. Any other value leaves the text empty.
        if (itemPB.SoldierNum == 0)
        {
            soldierNumStr = UIUtil.XLAT("Unknow");
        }
        else if (itemPB.SoldierNum == 1)
        {
            soldierNumStr = "≈" + armyInfo.soldier_num;
        }
        else if (itemPB.SoldierNum == 2)
        {
            soldierNumStr = DataUtil.NumberFormat(armyInfo.soldier_num);
        }
        bar.Set(UIUtil.XLAT("TotalTroops"), null, soldierNumStr);
        PetInfo petInfo = null;
        List<SoldierInfo> soldiers = null;
        // The pet and the soldier list are passed as null unless the config reveals them, and
        // TowerDisplaySoldier then hides or skips those parts.
        if (itemPB.PetLv > 0)
        {
            petInfo = armyInfo.lion_info;
        }
        if (itemPB.SoldierInfo > 0)
        {
            soldiers = armyInfo.soldiers;
        }
        // Soldier numbers are shown as exact only when SoldierInfo is 2. A value of 1 still lists
        // the soldiers, just not as exact.
        DrawSoldier(petInfo, soldiers, armyInfo.leaderId, itemPB.SoldierInfo == 2);
        #endregion
        #region 领主属性
        string headerStr = string.Empty;
        List<AttrKV> attrList = null;
        // A HeroAttr of 0 shows "Unknow" in the header and passes a null list, so no attribute
        // lines appear. Any other value passes the list, and only 2 shows the values without "≈".
        if (itemPB.HeroAttr == 0)
        {
            headerStr = UIUtil.XLAT("Unknow");
        }
        else
        {
            attrList = armyInfo.hero_attrs;
        }
        DrawAttr(UIUtil.XLAT("Lord Attribute"), null, headerStr, attrList, itemPB.HeroAttr == 2);
        #endregion
        #region 科技属性
        string techvalue = string.Empty;
        List<AttrKV> techlist = null;
        if (itemPB.ScieAttr == 0)
        {
            techvalue = UIUtil.XLAT("Unknow");
        }
        else
        {
            techlist = armyInfo.technology_attrs;
        }
        DrawAttr(UIUtil.XLAT("Technolegy Attribute"), null, techvalue, techlist, itemPB.ScieAttr == 2);
        #endregion
        #region 装备属性
        string equipvalue = string.Empty;
        List<AttrKV> equiplist = null;
        if (itemPB.EquipAttr == 0)
        {
            equipvalue = UIUtil.XLAT("Unknow");
        }
        else
        {
            equiplist = armyInfo.equipment_attrs;
        }
        DrawAttr(UIUtil.XLAT("Equipment Attribute"), null, equipvalue, equiplist, itemPB.EquipAttr == 2);
        #endregion
        #region 联盟成员
        // When AllyInfo is positive, one expandable row is added per entry in action_player_lst,
        // in the list's order.
        if (itemPB.AllyInfo > 0)
        {
            for (int i = 0; i < armyInfo.action_player_lst.Count; i++)
            {
                DrawACtionPlayer(armyInfo.action_player_lst[i], itemPB);
            }
        }
        #endregion
        // Reposition runs after every row has been added so the table stacks them by their final
        // heights. ResetPosition then runs so the scroll view measures the new content.
        Trans[contentTable].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }
    void DrawACtionPlayer(ActionPlayerLst p, WarningItemPB cfg = null)
    {
        TowerMassMemberInfo member = GetAMember();
        // This handler lets a member row that toggles its detail part trigger a new table layout.
        member.OnSwitchMore += OnSwitchMore;
        member.InitView(p, cfg);
    }

    void OnSwitchMore()
    {
        Trans[contentTable].table.Reposition();
    }
    #endregion
    /// <summary>
    /// GetABar and GetAMember clone an inactive template, activate the clone and attach it under
    /// the content table. They return the clone's component, never the template's.
    /// </summary>
    CommonHeadBar GetABar()
    {
        GameObject go = GameObject.Instantiate(barPrefab.gameObject);
        go.SetActive(true);
        ComUtil.Attach(Trans[contentTable].transform, go.transform);
        return go.GetComponent<CommonHeadBar>();
    }
    TowerMassMemberInfo GetAMember()
    {
        GameObject go = GameObject.Instantiate(memberPrefab.gameObject);
        go.SetActive(true);
        ComUtil.Attach(Trans[contentTable].transform, go.transform);
        return go.GetComponent<TowerMassMemberInfo>();
    }
    void DrawSoldier(PetInfo petInfo, List<SoldierInfo> soldiers, int pid, bool exact)
    {
        GameObject go = GameObject.Instantiate(soldierPrefab.gameObject);
        go.SetActive(true);
        ComUtil.Attach(Trans[contentTable].transform, go.transform);
        TowerDisplaySoldier soldier = go.GetComponent<TowerDisplaySoldier>();
        soldier.Draw(petInfo, soldiers, pid, exact);
    }
    void DrawAttr(string l, string c, string r, List<AttrKV> list, bool exact)
    {
        GameObject go = GameObject.Instantiate(attrPrefab.gameObject);
        go.SetActive(true);
        ComUtil.Attach(Trans[contentTable].transform, go.transform);
        TowerDisplayAttr attr = go.GetComponent<TowerDisplayAttr>();
        attr.Draw(l, c, r, list, exact);
    }
}
