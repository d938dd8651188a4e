// Stand-in for NGUI: UIWidget, a rectangle with colour, alpha, depth, size and pivot (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public bool autoResizeBoxCollider = false;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(value, 2); ResizeCollider(); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(value, 2); ResizeCollider(); }
    }

    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public bool isVisible { get { return enabled && gameObject.activeInHierarchy && mColor.a > 0.001f; } }

    // Where the pivot sits inside the rectangle: (0,0) bottom left, (1,1) top right.
    internal Vector2 pivotOffset
    {
        get
        {
            float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f
                : (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
            float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f
                : (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    // Corners in the widget's own space: bottom left, top left, top right, bottom right.
    internal Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public Vector3 CenterPos
    {
        get
        {
            Vector2 po = pivotOffset;
            return new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, 0f);
        }
    }

    public void SetDimensions(int w, int h)
    {
        mWidth = Mathf.Max(w, 2);
        mHeight = Mathf.Max(h, 2);
        ResizeCollider();
    }

    public virtual void MakePixelPerfect() { }

    // Fits a BoxCollider on the object to the widget, when the widget asks for it.
    public void ResizeCollider()
    {
        if (!autoResizeBoxCollider) return;
        NGUITools.UpdateWidgetCollider(gameObject);
    }
}
