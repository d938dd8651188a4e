/*
 * Shows inventory or equipment, chosen by mode, as rows of item cells in an NGUI scroll view.
 * Refresh first recycles every shown row into a pool. It then sizes the row count from the chosen
 * data manager's total and column count. Rows come from the pool or are cloned from the
 * BagLoopItem template before the table is laid out again. Selection is tracked separately:
 * UpdateHighlights keeps one pressed block, and CheckBox dims the previously picked object while
 * brightening the new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class StorageWindow : UIBase
{
    private const string table = "scrollViewBg/scrollView/table";
    public const string scrollView = "scrollViewBg/scrollView";
    public const string noItemLabel = "noItemLabel";

    private InventoryLoopItem prefab;
    /// <summary>
    /// queue holds hidden rows kept for reuse; list holds the rows currently shown, in row order.
    /// </summary>
    private Queue<InventoryLoopItem> queue = new Queue<InventoryLoopItem>();
    private List<InventoryLoopItem> list = new List<InventoryLoopItem>();
    private static Color activeColor = Color.white;
    private static Color deactiveColor = new Color(0.5f, 0.5f, 0.5f, 1);
    private StorageBlockView lastClickBlock;
    
    public Mode mode;
    protected override void OnInit()
    {
        Trans.Init(scrollView, noItemLabel, table);
        // The template must be named BagLoopItem and sit directly under the scroll view, otherwise
        // Find returns null and GetComponent throws.
        prefab = Trans[scrollView].transform.Find("BagLoopItem").GetComponent<InventoryLoopItem>();

        InitEvent();
    }

    public override void OnPreClose()
    {
        // Clears CheckBox's tracking so the next opening starts with nothing dimmed.
        cur = last = null;
    }

    void Start()
    {
        Trans[noItemLabel].text = UIUtil.XLAT("ZeroItems");
        Refresh();
    }

    void InitEvent()
    {

        UITransContainer tran = Trans;


    }
    /// <summary>
    /// 修改选中状态
    /// </summary>
    /// <param name="block"></param>
    internal void UpdateHighlights(StorageBlockView block)
    {
        // Clicking the selected block again deselects it; clicking another block releases the old
        // one and selects the new one.
        if (null != lastClickBlock)
        {
            lastClickBlock.OnReleasePress();
            if (lastClickBlock == block)
            {
                lastClickBlock = null;
            }
            else
            {
                lastClickBlock = block;
            }
        } 
        else
        {
            lastClickBlock = block;
        }
    }
    /// <summary>
    /// 刷新装备中图标
    /// </summary>
    public void UpdateEquipingIcon()
    {
        if (list == null)
            return;
        foreach (var line in list)
        {
            foreach (var cell in line.items)
            {
                cell.UpdateEquipingIcon();
            }

        }
    }
    /// <summary>
    /// 刷新库存界面
    /// 
    /// </summary>
    public void Refresh()
    {
        // Rows are about to be rebuilt, so the old selection reference is dropped.
        lastClickBlock = null;
        HideCur();
        ResetScrollView();

        // E.g. 23 items with ColNum 5 gives ceil(4.6) = 5 rows; zero items gives 0, which shows
        // the empty label and stops here.
        int num = getBagLineNum();
        Trans[noItemLabel].activeSelf = (num <= 0);
        if (num <= 0)
        {
            return;
        }

        // Row indices start at 1; a null row from GetAItem is skipped, and its index goes unused.
        for (int i = 1; i <= num; ++i)
        {

            InventoryLoopItem item = GetAItem();
            if (item == null)
                continue;

            item.transform.SetSiblingIndex(i);
            item.Init(i,mode);
            list.Add(item);
        }

        // Reposition lays out the new rows first, so ResetPosition computes the scroll bounds from
        // the final layout.
        Trans[table].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();

    }

    /// <summary>
    /// 复原ScrollView的所有位置信息
    /// </summary>
    void ResetScrollView()
    {
        UIPanel panel = Trans[scrollView].panel;
        if (panel != null)
        {
            panel.transform.localPosition = Vector3.zero;
            panel.clipOffset = Vector2.zero;
        }
    }

    GameObject last = null;
    GameObject cur = null;
    void HideCur()
    {
        // Each shown row is hidden and moved back under the scroll view, out of the table, until
        // GetAItem reattaches it.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            InventoryLoopItem node = list[i];
            node.gameObject.SetActive(false);
            ComUtil.AttachIdentity(Trans[scrollView].transform, node.transform);
            queue.Enqueue(node);
        }
        list.Clear();
    }

    int getBagLineNum()
    {
        // Both branches overwrite -1; mode chooses which data manager's total is divided by the
        // column count.
        int num = -1;
        if (mode == Mode.InventoryMode)
        {
            num = Mathf.CeilToInt(((float)Singleton<InventoryDataMgr>.Instance.TotalCount) / Singleton<EquipUtl>.Instance.ColNum);
        }
        else
        {
            num = Mathf.CeilToInt(((float)Singleton<EquipDataMgr>.Instance.TotalCount) / Singleton<EquipUtl>.Instance.ColNum);
        }
        return num;
    }
    
    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
    }

    private InventoryLoopItem GetAItem()
    {
        InventoryLoopItem item = null;

        // Pooled rows are reactivated and reattached under the table before any new clone is made.
        if (queue.Count > 0)
        {
            item = queue.Dequeue();
            item.gameObject.SetActive(true);
            ComUtil.AttachIdentity(Trans[table].transform, item.transform);
            return item;
        }
        else
        {
            InventoryLoopItem node = GameObject.Instantiate(prefab);
            if (null == node)
                return null;

            node.gameObject.SetActive(true);
            ComUtil.AttachIdentity(Trans[table].transform, node.transform);
            item = node.GetComponent<InventoryLoopItem>();
        }

        return item;
    }

    void CheckBox(GameObject obj)
    {
        // On the first call last and cur are the same object, so it is dimmed and then at once
        // restored to full color.
        if (last == null)
        {
            last = obj;
        }

        cur = obj;
        SimulateDeActive(last, false);
        SimulateDeActive(cur, true);
        last = cur;
    }

    void SimulateDeActive(GameObject obj, bool active = true)
    {
        UISprite[] sp = obj.transform.GetComponentsInChildren<UISprite>();
        UILabel[] lb = obj.transform.GetComponentsInChildren<UILabel>();
        // The inactive look is 50% gray at full alpha, applied to every sprite and label under
        // obj, nested children included.
        Color color = active ? activeColor : deactiveColor;
        for (int i = 0; i < sp.Length; ++i)
        {
            sp[i].color = color;
        }
        for (int i = 0; i < lb.Length; ++i)
        {
            lb[i].color = color;
        }
    }

}
