/*
 * Wraps a list item so that a scrolling list can place it by its measured extent. Awake makes sure
 * the object carries a BoxCollider, a UIWidget and a UIDragScrollView. Init stores the data index,
 * lets a subclass rebuild the view through InitView, and then resizes the wrapper widget to fit
 * the content. Size, Top and Bottom report the item's height and vertical edges in its parent's
 * local space. The size is measured with NGUIMath and cached until Init or UpdateBaseWidget clears
 * it.
 */
using UnityEngine;

/// <summary>
/// Item包装类, 处理Item尺寸计算等问题
/// </summary>
public class LoopItem : FindNoder
{
    protected BoxCollider wrapBox;
    protected UIWidget wrapWidget;
    protected UIDragScrollView wrapDragsc;

    protected Vector2 _size = Vector2.zero;
    public int _index = -1;
    protected Vector3 oriPos = Vector3.zero;

    public Vector2 Size
    {
        get
        {
            //只计算一次,减少计算的开销
            if (_size == Vector2.zero)
            {
                // The cache uses zero as its "not measured" mark, so an item whose measured size
                // is exactly zero is measured again on every read.
                _size = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty).size;
            }
            return _size;
        }
    }

    public virtual bool Visible
    {
        get { return wrapWidget.isVisible; }
    }

    public int Index
    {
        get { return _index; }
    }

    public virtual float Top
    {
        get
        {
            // Top turns the y position into the upper edge according to the pivot. For a height of
            // 40 at y=100, the top pivots give 100, the centre-row pivots give 120, and the bottom
            // pivots give 140.
            if (wrapWidget.pivot == UIWidget.Pivot.Top || wrapWidget.pivot == UIWidget.Pivot.TopLeft || wrapWidget.pivot == UIWidget.Pivot.TopRight)
            {
                return this.transform.localPosition.y;
            }
            else if (wrapWidget.pivot == UIWidget.Pivot.Center || wrapWidget.pivot == UIWidget.Pivot.Left || wrapWidget.pivot == UIWidget.Pivot.Right)
            {
                return this.transform.localPosition.y + Size.y * 0.5f;
            }
            else
            {
                return this.transform.localPosition.y + Size.y;
            }
        }
    }

    public virtual float Bottom
    {
        get
        {
            // Bottom mirrors Top. With a height of 40 at y=100, the top pivots give 60, the
            // centre-row pivots give 80, and the bottom pivots give 100.
            if (wrapWidget.pivot == UIWidget.Pivot.Top || wrapWidget.pivot == UIWidget.Pivot.TopLeft || wrapWidget.pivot == UIWidget.Pivot.TopRight)
            {
                return this.transform.localPosition.y - Size.y;
            }
            else if (wrapWidget.pivot == UIWidget.Pivot.Center || wrapWidget.pivot == UIWidget.Pivot.Left || wrapWidget.pivot == UIWidget.Pivot.Right)
            {
                return this.transform.localPosition.y - Size.y * 0.5f;
            }
            else
            {
                return this.transform.localPosition.y;
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        wrapBox = GetComponent<BoxCollider>();
        if (wrapBox == null)
        {
            wrapBox = gameObject.AddComponent<BoxCollider>();
        }
        wrapWidget = GetComponent<UIWidget>();
        if (wrapWidget == null)
        {
            wrapWidget = gameObject.AddComponent<UIWidget>();
        }
        wrapDragsc = GetComponent<UIDragScrollView>();
        if (wrapDragsc == null)
        {
            wrapDragsc = gameObject.AddComponent<UIDragScrollView>();
        }
    }

    public virtual void Init(int index)
    {
        _index = index;
        // Clearing the cache before InitView lets Size be measured again against the new content.
        _size = Vector2.zero;
        InitView(index);
        UpdateBaseWidget();
    }

    protected virtual void InitView(int index)
    {
    }

    protected override void OnInit()
    {

    }

    public virtual void OnItemHide()
    {

    }

    protected void UpdateBaseWidget()
    {
        // A UISprite or UILabel acting as the wrapper keeps its own dimensions; only a plain
        // widget is resized here.
        if (wrapWidget is UISprite || wrapWidget is UILabel)
        {
            return;
        }
        wrapWidget.autoResizeBoxCollider = true;
        _size = Vector2.zero;
        // The widget is shrunk to 2 by 2 before Size is read again, so that the wrapper's previous
        // extent is not measured into the new size. With autoResizeBoxCollider on, the collider
        // follows the final width and height.
        wrapWidget.width = 2;
        wrapWidget.height = 2;
        wrapWidget.width = (int)Size.x;
        wrapWidget.height = (int)Size.y;
    }
}
