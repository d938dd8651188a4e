/*
 * Keeps a small window of pooled item objects under a scroll view and slides it along as the view
 * scrolls, so a list of maxCount entries needs only about one screen of objects. Init (for
 * Stationary lists) or GoToIndex builds the window through InitCreate. After that, Update runs
 * Check each frame: it adds one neighbour at a visible end, and it hides an end item once five in
 * a row there are invisible. UpAdd and DownAdd place each new item beside its neighbour and give
 * it its index through InitItem. Hidden items go to hideQueue, and GetItem reuses them before it
 * clones the template child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LoopTool : MonoBehaviour
{
    /// <summary>
    /// Stationary lists build their window in Init and can be resized with Refresh. For Variable,
    /// Init only stores maxCount and Refresh returns at once, so those calls create no window.
    /// </summary>
    public enum LoopType
    {
        Stationary = 1,
        Variable = 2
    }
    public enum ItemPivot
    {
        Top, Center
    }
    public enum Direction
    {
        LeftToRight, RightToLeft, UpToDown, DownToUp
    }

    /// <summary>
    /// When set, the callback takes the place of LoopItem.Init for every item that InitItem fills,
    /// so it must do all the setup that item.Init would do.
    /// </summary>
    public delegate void OnItemInit(LoopItem item, int index);
    public OnItemInit onItemInit;

    public ItemPivot itemPivot = ItemPivot.Center;
    public Direction arrangeDirection = Direction.UpToDown;
    /// <summary>
    /// The live window, ordered by Index ascending from First to Last: InitCreate appends
    /// increasing indices, and Check prepends Index - 1 and appends Index + 1.
    /// </summary>
    protected LinkedList<LoopItem> dList = new LinkedList<LoopItem>();
    public GameObject itemPrefab;
    public UIScrollView scrollView;
    public GameObject itemParent;
    /// <summary>
    /// Only the y value is read, in Init, to work out how many items fit in the panel; it must be
    /// nonzero for that count to mean anything.
    /// </summary>
    public Vector2 prefabSize = Vector2.zero;
    public UIPanel panel;
    /// <summary>
    /// Spacing added between neighbouring items by UpAdd and DownAdd, in the parent's local units.
    /// </summary>
    public float gap;
    public int maxCount;
    public LoopType loopType = LoopType.Stationary;
    /// <summary>
    /// Pool of deactivated items; GetItem takes from it before cloning the template, and HideItem
    /// and Reset put items back.
    /// </summary>
    protected Queue<LoopItem> hideQueue = new Queue<LoopItem>();
    protected bool firstDrag = true;

    /// <summary>
    /// 开始初始化的创建数
    /// </summary>
    private int createNum = 10;
    protected virtual void Awake()
    {
        // Requires this object to be a direct child of the UIScrollView, with its first child as
        // the item template that GetItem clones.
        scrollView = transform.parent.GetComponent<UIScrollView>();
        itemPrefab = transform.GetChild(0).gameObject;
        itemParent = gameObject;
        if (itemPrefab == null || scrollView == null || itemParent == null)
        {
            Debug.LogError("ui没有正确的摆放");
        }

        panel = scrollView.GetComponent<UIPanel>();
        panel.onClipMove = Move;
        scrollView.onDragStarted = DragStart;
        panel.cullWhileDragging = true;

        // Movement is overwritten here from arrangeDirection, and UpAdd and DownAdd branch on this
        // value, so it decides whether items stack along y or x.
        if (arrangeDirection == Direction.UpToDown || arrangeDirection == Direction.DownToUp)
        {
            scrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            scrollView.movement = UIScrollView.Movement.Horizontal;
        }
    }

    protected virtual void Update()
    {
        // Check runs every frame, so the window grows or shrinks by at most one item per end per
        // frame.
        Check();
    }

    public virtual void Init(int max, OnItemInit onItemInitCallback = null)
    {
        Reset();
        onItemInit = onItemInitCallback;
        if (loopType == LoopType.Stationary)
        {
            maxCount = max;
            //界面能显示的数量
            int creatNum = Mathf.FloorToInt(panel.baseClipRegion.w / prefabSize.y);
            // Example: a clip height of 600 and a prefab height of 100 give 6. With maxCount 20
            // the window starts at 6 items; with maxCount 4 it starts at 4. A result of 0 creates
            // the whole list.
            createNum = (creatNum > 0) ? Mathf.Min(maxCount, creatNum) : maxCount;
            InitCreate(createNum);
        }
        else
        {
            maxCount = max;
        }
    }

    /// <summary>
    /// Rebuilds the window from scratch: Reset returns the current items to the pool, then defNum
    /// items with indices from startN upward are laid out starting at local position zero.
    /// </summary>
    protected virtual void InitCreate(int defNum, int startN = 1)
    {
        Reset();
        for (int i = startN; i < defNum + startN; i++)
        {
            LoopItem item = GetItem();
            // Only the first item is initialised here; DownAdd initialises each later one with its
            // predecessor's Index + 1.
            if (i == startN)
            {
                InitItem(item, i);
            }
            if (dList.Count == 0)
            {
                item.transform.localPosition = Vector3.zero;
            }
            else
            {
                DownAdd(dList.Last.Value, item);
            }
            dList.AddLast(item);
        }
        // Repositions the scroll view for the new content and updates the panel immediately rather
        // than waiting for the panel's own update.
        scrollView.ResetPosition();
        scrollView.panel.Update();
    }

    public void Refresh(int max, OnItemInit onItemInitCallback = null)
    {
        onItemInit = onItemInitCallback;
        if (loopType == LoopType.Stationary)
        {
            maxCount = max;
        }
        else
        {
            return;
        }

        if (maxCount == 0)
        {
            Reset();
            return;
        }

        if (dList.Count == 0)
        {
            return;
        }

        // Drops items past the new end from the tail. Example: a window of 5..10 with max 8 hides
        // 9 and 10 and keeps 5..8.
        while (dList.Count > 0 && dList.Last.Value.Index > maxCount)
        {
            HideItem(dList.Last.Value);
            dList.RemoveLast();
        }

        // If every item was past the end (window 5..10, max 3), the window is rebuilt from index
        // 1.
        if (dList.Count == 0)
        {
            InitCreate(Mathf.Min(createNum, maxCount));
            return;
        }

        // The remaining items keep their positions and are re-initialised with consecutive indices
        // from the head's Index, so their content reflects the new data.
        int index = dList.First.Value.Index;
        foreach (var item in dList)
        {
            InitItem(item, index);
            index++;
        }
    }

    /// <summary>
    /// 跳到指定位置
    /// </summary>
    /// <param name="index">Index.</param>
    public void GoToIndex(int index)
    {
        // Rebuilds the window starting at the given index, using at most the count set by the last Init.
        // Check then adds neighbours around it as they become visible.
        InitCreate(Mathf.Min(createNum, maxCount - index + 1), index);
    }

    /// <summary>
    /// 得到当前在滑动范围的item
    /// </summary>
    /// <returns>The item list.</returns>
    public List<T> GetItemList<T>() where T : LoopItem
    {
        // Returns a new list in window order; items that are not of type T come out as null
        // entries.
        return dList.ToList().ConvertAll(item => item as T);
    }

    /// <summary>
    /// 通过index得到当前加载的指定的Item
    /// </summary>
    /// <returns>The item by index.</returns>
    /// <param name="index">Index.</param>
    public LoopItem GetItemByIndex(int index)
    {
        // Searches only the loaded window, so an index outside it returns null even when it lies
        // within 1..maxCount.
        foreach (var item in dList)
        {
            if (item.Index == index)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 第一个item 是否创建出来了
    /// </summary>
    /// <returns><c>true</c>, if item create was firsted, <c>false</c> otherwise.</returns>
    public bool IsFirstItemCreate()
    {
        // True when the window's head is index 1, meaning the start of the list is loaded.
        return dList.Count > 0 && dList.First.Value.Index == 1;
    }

    /// <summary>
    /// Determines whether this instance is last item create.
    /// </summary>
    /// <returns><c>true</c> if this instance is last item create; otherwise, <c>false</c>.</returns>
    public bool IsLastItemCreate()
    {
        // True when the window's tail is index maxCount, meaning the end of the list is loaded.
        return dList.Count > 0 && dList.Last.Value.Index == maxCount;
    }

    private void DragStart()
    {
    }

    private void Move(UIPanel panel1)
    {
    }

    /// <summary>
    /// The attribute lets Check be run by hand from the component's inspector menu.
    /// </summary>
    [ContextMenu("Check")]
    public virtual void Check()
    {
        if (dList.Count > 0)
        {
            LoopItem first = dList.First.Value;
            // While the head is visible, one item with Index - 1 is added in front of it each
            // frame until index 1 is reached. restrictWithinPanel is only turned on once index 1
            // is the head, so the view can drag past the head while more items can still be added.
            if (first.Visible)
            {
                scrollView.restrictWithinPanel = (first.Index <= 1);
                if (first.Index > 1)
                {
                    LoopItem newFirst = GetItem();
                    UpAdd(first, newFirst);
                    dList.AddFirst(newFirst);
                }
            }
            else
                if (dList.Count >= 5 && !first.Visible && !dList.First.Next.Value.Visible && !dList.First.Next.Next.Value.Visible && !dList.First.Next.Next.Next.Value.Visible && !dList.First.Next.Next.Next.Next.Value.Visible)
            {
                // The head is removed only when it and the four items after it are all invisible,
                // which leaves four invisible items at that end; windows of fewer than five items
                // are never trimmed.
                dList.RemoveFirst();
                HideItem(first);
            }

            LoopItem last = dList.Last.Value;
            if (last.Visible)
            {
                // If both ends are visible, this assignment overrides the one made for the head,
                // so restriction then depends only on whether the last index equals maxCount.
                scrollView.restrictWithinPanel = (last.Index >= maxCount);
                if (last.Index < maxCount)
                {
                    LoopItem newLast = GetItem();
                    DownAdd(last, newLast);
                    dList.AddLast(newLast);
                }
            }
            else
                if (dList.Count >= 5 && !last.Visible && !dList.Last.Previous.Value.Visible && !dList.Last.Previous.Previous.Value.Visible && !dList.Last.Previous.Previous.Previous.Value.Visible && !dList.Last.Previous.Previous.Previous.Previous.Value.Visible)
            {
                // Mirrors the head trimming: the tail goes only when it and the four items before
                // it are invisible.
                dList.RemoveLast();
                HideItem(last);
            }
        }
    }
    /// <summary>
    /// Every index assignment goes through here, so a subclass override sees each item as it is
    /// filled.
    /// </summary>
    protected virtual void InitItem(LoopItem item, int index)
    {
        if (onItemInit != null)
        {
            onItemInit(item, index);
        }
        else
        {
            item.Init(index);
        }
    }
    /// <summary>
    /// Places newItem just before targetItem and gives it Index - 1. Example with Center pivot,
    /// heights 100 and 80, and gap 10: the centres end up 50 + 10 + 40 = 100 apart. For UpToDown
    /// the new item sits 100 higher, and DownToUp flips the sign.
    /// </summary>
    protected virtual void UpAdd(LoopItem targetItem, LoopItem newItem)
    {
        InitItem(newItem, targetItem.Index - 1);
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float y = 0f;
            if (itemPivot == ItemPivot.Center)//两边对称
            {
                y = targetItem.Size.y * 0.5f + gap + newItem.Size.y * 0.5f;
            }
            else if (itemPivot == ItemPivot.Top)
            {
                // Top pivot uses the new item's height plus gap, while DownAdd uses the target's
                // height, so in both cases the upper item's height sets the distance.
                y = gap + newItem.Size.y;
            }
            if (arrangeDirection == Direction.DownToUp)
            {
                y *= -1;
            }
            newItem.transform.localPosition = targetItem.transform.localPosition + new Vector3(0f, y, 0f);
        }
        else
        {
            // Horizontal layout always uses centre-to-centre spacing, whatever itemPivot is. For
            // LeftToRight the earlier item goes to the left; RightToLeft flips the sign.
            float value = targetItem.Size.x * 0.5f + gap + newItem.Size.x * 0.5f;
            if (arrangeDirection == Direction.RightToLeft)
            {
                value *= -1;
            }
            newItem.transform.localPosition = targetItem.transform.localPosition - new Vector3(value, 0f, 0f);
        }
    }

    /// <summary>
    /// Mirror of UpAdd: newItem goes after targetItem with Index + 1, below it for UpToDown and to
    /// its right for LeftToRight.
    /// </summary>
    protected virtual void DownAdd(LoopItem targetItem, LoopItem newItem)
    {
        InitItem(newItem, targetItem.Index + 1);
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            float y = 0f;
            if (itemPivot == ItemPivot.Center)
            {
                y = targetItem.Size.y * 0.5f + gap + newItem.Size.y * 0.5f;
            }
            else if (itemPivot == ItemPivot.Top)
            {
                y = gap + targetItem.Size.y;
            }
            if (arrangeDirection == Direction.DownToUp)
            {
                y *= -1;
            }
            newItem.transform.localPosition = targetItem.transform.localPosition - new Vector3(0f, y, 0f);
        }
        else
        {
            float value = targetItem.Size.x * 0.5f + gap + newItem.Size.x * 0.5f;

            if (arrangeDirection == Direction.RightToLeft)
            {
                value *= -1;
            }
            newItem.transform.localPosition = targetItem.transform.localPosition + new Vector3(value, 0f, 0f);
        }
    }

    /// <summary>
    /// Pooled items are reused before a new clone is made. Either way the item comes back active,
    /// and its content is only set later by InitItem.
    /// </summary>
    protected LoopItem GetItem()
    {
        LoopItem loop;
        if (hideQueue.Count > 0)
        {
            loop = hideQueue.Dequeue();
        }
        else
        {
            // Clones the template under itemParent, so the template object itself is never handed
            // out.
            GameObject obj = NGUITools.AddChild(itemParent, itemPrefab);
            loop = obj.GetComponent<LoopItem>();
            if (loop == null)
            {
                Debug.LogError("预设没有绑定脚本");
            }
            obj.SetActive(true);
        }
        loop.gameObject.SetActive(true);
        return loop;
    }

    /// <summary>
    /// Calls OnItemHide before deactivating and pooling the item; Reset pools items without this
    /// call.
    /// </summary>
    protected virtual void HideItem(LoopItem item)
    {
        item.OnItemHide();
        item.gameObject.SetActive(false);
        hideQueue.Enqueue(item);
    }

    /// <summary>
    /// 清理多于的Item
    /// </summary>
    protected void Clear()
    {
        // Only empties the pool's queue; the pooled objects stay in the scene as inactive
        // children.
        hideQueue.Clear();
    }
    protected virtual void OnDestroy()
    {
        Clear();
    }

    /// <summary>
    /// Moves the panel back to its origin and zeroes the clip offset so a rebuilt window is shown
    /// from its start.
    /// </summary>
    protected void ResetScrollView()
    {
        if (panel != null)
        {
            panel.transform.localPosition = Vector3.zero;
            panel.clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// Returns every window item to the pool deactivated and empties the window; maxCount and the
    /// pool are kept.
    /// </summary>
    public virtual void Reset()
    {
        ResetScrollView();
        foreach (var item in dList)
        {
            item.gameObject.SetActive(false);
            hideQueue.Enqueue(item);
        }
        dList.Clear();
    }

    static T CastItem<T>(LoopItem item) where T : LoopItem
    {
        return item as T;
    }
}
