/*
 * Shows the bag as a scrolling table of five-slot rows, and four tab toggles switch it between
 * categories. OnInit caches the node paths, finds the row prefab and the tips panel, wires up the
 * tabs and selects tab 1. Selecting a tab sets the category on the shared BagDataCenter and
 * rebuilds the rows. Refresh recycles every row into a queue, hides the tips, then takes rows from
 * the queue or clones the prefab for each line of items. ShowBagItemTips2 toggles a tips panel
 * inside the table for the clicked block and scrolls so the panel's bottom stays in view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SoltaTo.PB.Table;

/// <summary>
/// @brief
///    背包页面
/// </summary>
public class BagWindow : UIBase {
    //binding begin--------

    public const string Toggle = "Toggle";
    public const string tab_1 = "Toggle/tab_1";
    public const string tab_2 = "Toggle/tab_2";
    public const string tab_3 = "Toggle/tab_3";
    public const string tab_4 = "Toggle/tab_4";
    public const string scrollView = "scrollViewBg/scrollView";
    public const string noItemLabel = "noItemLabel";
    private const string table = "scrollViewBg/scrollView/table";
    private const string BagItemTips2 = "scrollViewBg/scrollView/table/BagItemTips2";
    //binding end----------

    public BagShowType curShowType = BagShowType.Res;

    /// <summary>
    /// Template row found under the scroll view; GetAItem clones it only when the recycle queue is
    /// empty.
    /// </summary>
    private BagLoopItem prefab;

    /// <summary>
    /// Tips panel that sits under the table node, so the table is repositioned after each toggle to
    /// lay it out again among the rows.
    /// </summary>
    private BagItemTips2 tips;


    protected override void OnInit() {
        Trans.Init(new string[] {
            Toggle,
            tab_1,
            tab_2,
            tab_3,
            tab_4,
            scrollView,
            noItemLabel,
            table,
            BagItemTips2,
        });
        prefab = Trans[scrollView].transform.Find("BagLoopItem").GetComponent<BagLoopItem>();
        tips = Trans[BagItemTips2].GetComponent<BagItemTips2>();
        InitEvent();
        // curType starts at -1, so this first call is never skipped by the same-tab check, and tab
        // 1 is highlighted and loaded.
        OnSwitchType(Trans[tab_1].gameObject, 1);
    }

    /// <summary>
    /// Block whose tips are open; Refresh clears it so a rebuilt table starts with the tips closed.
    /// </summary>
    private BlockView lastClickBlock;

    /// <summary>
    /// A second click on the same block closes the tips, and a click on another block moves them to
    /// it. The previous block's press highlight is released first in both cases, and the click
    /// sound plays only when tips open.
    /// </summary>
    internal void ShowBagItemTips2(BlockView block) {
        if (lastClickBlock != null) {
            lastClickBlock.OnReleasePress();
            if (lastClickBlock == block) {
                tips.gameObject.SetActive(false);
                lastClickBlock = null;
            } else {
                tips.gameObject.SetActive(true);
                tips.RefreshView(block);
                lastClickBlock = block;
                SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_CLICK);
            }
        } else {
            tips.gameObject.SetActive(true);
            tips.RefreshView(block);
            lastClickBlock = block;
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_CLICK);
        }
        //重新绘制
        Trans[table].table.Reposition();

        // If the tips' bottom falls below the visible area, scroll by the gap. Example: clip
        // offset y 0 and view height 400 give a bottom line of -200, so a tips bottom of -260
        // moves the view by 60 and the panel shows fully.
        if (tips.gameObject.activeSelf) {
            float btmOFTips = tips.BottomY;
            UIPanel panel = Trans[scrollView].scrollView.panel;
            float centerY = panel.clipOffset.y;
            float viewHeight = Trans[scrollView].scrollView.panel.GetViewSize().y;
            float btmLine = centerY - viewHeight * 0.5f;
            if (btmOFTips < btmLine) {
                float disY = btmLine - btmOFTips;
                Trans[scrollView].scrollView.MoveRelative(new Vector3(0, disY, 0));
            }
        }
    }

    /// <summary>
    /// Clicking the active tab again does nothing. Otherwise the tabs are recoloured, the tab
    /// number (1 to 4) is stored in BagDataCenter cast to BagShowType, and the list is rebuilt for
    /// that category.
    /// </summary>
    private void OnSwitchType(GameObject go, int para) {
        if (curType == para) {
            return;
        }
        CheckBox(go);
        curType = para;
        Singleton<BagDataCenter>.Instance.SetCurShowType((BagShowType)para);
        Refresh();
    }

    public void Refresh() {
        lastClickBlock = null;
        HideCur();
        HideTips();
        ResetScrollView();
        #region tableView
        // Builds one row per five items, rounded up: 12 items give 3 rows, while 0 items show the
        // empty label and build nothing.
        var length = getBagLineNum();
        Trans[noItemLabel].activeSelf = !(length > 0);
        if (length <= 0) {
            return;
        }

        // Rows are numbered from 1; a null from GetAItem skips that row number instead of stopping
        // the loop.
        for (int i = 1; i <= length; i++) {
            BagLoopItem item = GetAItem();
            if (item == null) {
                continue;
            }
            item.Init(i);
            list.Add(item);
        }
        // Lays out the new rows, then ResetPosition returns the scroll view to its start.
        Trans[table].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
        #endregion
    }

    /// <summary>
    /// Puts the panel back at the origin with no clip offset, so a new category opens at the top
    /// instead of where the last one was scrolled.
    /// </summary>
    private void ResetScrollView() {
        UIPanel panel = Trans[scrollView].panel;
        if (panel != null) {
            panel.transform.localPosition = Vector3.zero;
            panel.clipOffset = Vector2.zero;
        }
    }

    private void HideTips() {
        tips.gameObject.SetActive(false);
    }
    /// <summary>
    /// Walks the active rows backwards, hides each one, moves it off the table node onto the scroll
    /// view and queues it for reuse; the list is empty afterwards.
    /// </summary>
    void HideCur() {

        for (int i = list.Count - 1; i >= 0; i--) {
            BagLoopItem item = list[i];
            item.gameObject.SetActive(false);
            Trans[scrollView].transform.AttachIdentity(item.transform);
            queue.Enqueue(item);
        }
        list.Clear();
    }

    private int getBagLineNum() {
        // Multiplying by 1f forces float division so CeilToInt can round up; integer division
        // would drop a partly filled last row.
        return Mathf.CeilToInt(Singleton<BagDataCenter>.Instance.totalCount*1f/5f);
    }

    protected override void OnHide() {
        gameObject.SetActive(false);
    }

    protected override void OnShow() {
        gameObject.SetActive(true);
        Refresh();
    }

    



    #region 队列
    Queue<BagLoopItem> queue = new Queue<BagLoopItem>();
    List<BagLoopItem> list = new List<BagLoopItem>();


    /// <summary>
    /// Reuses a queued row when one exists and clones the prefab otherwise; either way the row is
    /// made active and attached under the table.
    /// </summary>
    BagLoopItem GetAItem() {
        if (queue.Count > 0) {
            var itm = queue.Dequeue();
            itm.gameObject.SetActive(true);
            Trans[table].transform.AttachIdentity(itm.transform);
            return itm;
        }

        BagLoopItem clone = UnityEngine.Object.Instantiate(prefab);
        if (clone == null) {
            return null;
        }
        clone.gameObject.SetActive(true);
        Trans[table].transform.AttachIdentity(clone.transform);
        return clone.GetComponent<BagLoopItem>();
    }
    #endregion

    #region 按钮两种颜色

    int curType = -1;

    

    /// <summary>
    /// Each tab passes its own number as the switch parameter, and all four start dimmed until
    /// CheckBox brightens the chosen one.
    /// </summary>
    void InitEvent() {
        Trans[tab_1].AddClickEx(OnSwitchType,1);
        Trans[tab_2].AddClickEx(OnSwitchType,2);
        Trans[tab_3].AddClickEx(OnSwitchType,3);
        Trans[tab_4].AddClickEx(OnSwitchType,4);

        SimulateDeActive(Trans[tab_1].gameObject, false);
        SimulateDeActive(Trans[tab_2].gameObject, false);
        SimulateDeActive(Trans[tab_3].gameObject, false);
        SimulateDeActive(Trans[tab_4].gameObject, false);
    }

    GameObject last;
    GameObject cur;

    /// <summary>
    /// Dims the previously chosen tab and brightens the new one. On the first call last is null, so
    /// it is set to obj and the same tab is dimmed and then brightened.
    /// </summary>
    void CheckBox(GameObject obj) {
        if (last == null) {
            last = obj;
        }
        cur = obj;

        SimulateDeActive(last, false);
        SimulateDeActive(cur, true);
		last = cur;
    }

    private static Color activeColor = Color.white;
    private static Color deactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>
    /// Tints every UISprite and UILabel beneath obj: white when active, grey (0.5, 0.5, 0.5) with
    /// full alpha when not.
    /// </summary>
    void SimulateDeActive(GameObject obj, bool active = true) {
        UISprite[] sprs = obj.transform.GetComponentsInChildren<UISprite>();
        UILabel[] labels = obj.transform.GetComponentsInChildren<UILabel>();

        Color sprColor = active ? activeColor : deactiveColor;

        for (int i = 0; i < sprs.Length; i++) {
            var colorable = sprs[i];
            colorable.color = sprColor;
        }

        for (int i = 0; i < labels.Length; i++) {
            var colorable = labels[i];
            colorable.color = sprColor;
        }
    }
    #endregion

    /// <summary>
    /// Forgets the highlighted tabs, so the next CheckBox treats its target as the first selection.
    /// </summary>
    public override void OnPreClose() {
        cur = last = null;
    }

    /// <summary>
    /// Sets the localized tab titles and the empty-bag text.
    /// </summary>
    void Start() {

        UITransContainer trans = Trans;
        trans[tab_1].label.text = UIUtil.XLAT("Resources", true, false);
        trans[tab_2].label.text = UIUtil.XLAT("Speedups", true, false);
        trans[tab_3].label.text = UIUtil.XLAT("Gain", true, false);
        trans[tab_4].label.text = UIUtil.XLAT("Other", true, false);
        trans[noItemLabel].text = UIUtil.XLAT("ZeroItems", false, false);
    }
}
