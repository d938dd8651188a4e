/*
 * Shows the current lion's skills as a sorted list of pooled cells and lets the player reset all
 * skills through an item confirmation. Two tab labels show the counts of the lion attack and
 * defense point items. They are rewritten on every item change while the window is enabled, and
 * again on each Refresh. Refresh rebuilds the grid from the current lion's skill map after
 * returning the previous cells to the pool, and closing the window returns them as well.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Table;
using DG.Tweening;
using System;


public class LionSkillWnd : UIFullScreen, IPoolRelease
{
    private const string closeBtn = "Top/CloseButton";
    private const string backBtn = "Top/BackButton";
    private const string titleSpr = "Top/NameLabel";
    private const string resetBtn = "bg2/resetBtn";
    private const string grid = "scrollViewBg/scrollView/grid";
    private const string leftTab = "Toggle/leftTab";
    private const string rightTab = "Toggle/rightTab";
    private const string scrollView = "scrollViewBg/scrollView";
    private const string explainLab = "explainLab";
    /// <summary>
    /// Item config id sent with the reset confirmation request.
    /// </summary>
    private int resetPropId = 1103046;

    #region frame
    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, resetBtn, grid, leftTab, rightTab, scrollView, explainLab);
        InitEvent();
    }
    protected override void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so label updates stop while the window is
        // hidden and the handler is not added twice across enable cycles.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChange;
    }
    /// <summary>
    /// The three event arguments are ignored, so any item change rewrites both tab labels. The left
    /// tab shows the defense point count and the right tab the attack point count.
    /// </summary>
    private void OnItemChange(int arg1, int arg2, int arg3)
    {
        var trans = Trans;
        int atk = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LionAtkPoint);
        int def = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LionDefPoint);
        trans[leftTab].text = UIUtil.XLAT("ItemName17", true, true) + " " + DataUtil.NumberFormatShort(def);
        trans[rightTab].text = UIUtil.XLAT("ItemName16", true, true) + " " + DataUtil.NumberFormatShort(atk);
    }
    protected override void OnDisable()
    {
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChange;
    }

    private void Start()
    {
        var trans = Trans;
        trans[closeBtn].onClick = OnCloseBtnClick;
        trans[backBtn].onClick = OnBackBtnClick;
        SetTitleName(titleSpr, "LionSkill");
        trans[resetBtn].label.text = UIUtil.XLAT("Reset");
        trans[explainLab].text = UIUtil.XLAT("LionSkill_Desc01");
    }
    private void InitEvent()
    {
        var trans = Trans;
        trans[resetBtn].onClick = OnResetBtnClick2;

    }

    private void OnResetBtnClick2()
    {
        // The reset goes through the use_item_sub_ensure notification together with the reset item
        // id. The sound and the reset request (with argument 0) run only when that callback is
        // invoked.
        AppFacade.Instance.SendNotification("use_item_sub_ensure", resetPropId, (System.Action)(() =>
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_LION_SKILL_RESET_ALL);
            BaseProxy<LionProxy>.Instance.SendLionResetSkillReq(0);
        }));

    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
        ReleaseToPool();
    }


    #endregion
    #region public fun
    internal void Refresh()
    {
        var trans = Trans;
        int atk = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LionAtkPoint);
        int def = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LionDefPoint);
        trans[leftTab].text = UIUtil.XLAT("ItemName17", true, true) + " " + DataUtil.NumberFormatShort(def);
        trans[rightTab].text = UIUtil.XLAT("ItemName16", true, true) + " " + DataUtil.NumberFormatShort(atk);

        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();

        if (curLion == null)
            return;

        Dictionary<int, LionSkillData> skillDic = curLion.skillMap;

        List<LionSkillData> skilldatasAfterSort = skillDic.Values.ToList();
        skilldatasAfterSort.Sort(sortfunc);

        // Cells from an earlier Refresh go back to the pool before new ones are loaded, so
        // refreshing twice does not leave duplicate rows.
        ReleaseToPool();
        for (int i = 0; i < skilldatasAfterSort.Count; i++)
        {
            LionSkillCell cell = Singleton<ResourceMgr>.Instance.LoadObject(LionSkillCell.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources).GetComponent<LionSkillCell>();
            ComUtil.AttachIdentity(trans[grid].transform, cell.transform);

            cell.dsc.ReFind();
            cell.Refresh(skilldatasAfterSort[i]);
        }
        // The grid lays out its children only after all cells are attached.
        trans[grid].grid.Reposition();
    }

    /// <summary>
    /// Orders skills by ascending unlock level. For unlock levels 5 and 10 the result is -5, so the
    /// level 5 skill comes first. A skill with no type config compares equal to everything, so its
    /// position is not set by level.
    /// </summary>
    private int sortfunc(LionSkillData a, LionSkillData b)
    {
        LionSkillTypePB skill1 = a.GetConfigLionSkillType();
        LionSkillTypePB skill2 = b.GetConfigLionSkillType();
        if (skill1 == null || skill2 == null)
        {
            return 0;
        }
        return skill1.UnlockNeedLv - skill2.UnlockNeedLv;
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[grid].transform);
    }
    #endregion
}
