// Stand-in for NGUI: UIScrollView, UIDragScrollView, SpringPanel, UICenterOnChild and UIWrapContent; moving content shifts the panel's clip offset.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;
    public OnDragNotification onStoppedMoving;

    UIPanel mPanel;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || false; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || false; }
    }

    // Bounds of the content in the panel's space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, false, null); } }

    // Moves the content; the clip area stays where it is on screen.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p == null) return;
        Vector2 co = p.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        p.clipOffset = co;
        if (p.onClipMove != null) p.onClipMove(p);
    }

    // Shows the part of the content at x (0 left, 1 right) and y (0 top, 1 bottom).
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        // The updateScrollbars argument is ignored, where NGUI updates the scroll bars when it is
        // true.
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        Vector4 clip = p.finalClipRegion;
        Vector3 move = Vector3.zero;
        if (canMoveHorizontally)
        {
            float cx = b.min.x + clip.z * 0.5f + x * Mathf.Max(0f, b.size.x - clip.z);
            move.x = clip.x - cx;
        }
        if (canMoveVertically)
        {
            float cy = b.max.y - clip.w * 0.5f - y * Mathf.Max(0f, b.size.y - clip.w);
            move.y = clip.y - cy;
        }
        if (move != Vector3.zero) MoveRelative(move);
    }

    /// <summary>
    /// NGUI takes the starting corner from the content pivot; here it is always x 0, y 0, the top
    /// left.
    /// </summary>
    public void ResetPosition() { SetDragAmount(0f, 0f, false); }

    public void ResetPositionAnother() { ResetPosition(); }

    // Brings the content back inside the clip area when it has been moved out.
    public bool RestrictWithinBounds(bool instant)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        if (!canMoveHorizontally) constraint.x = 0f;
        if (!canMoveVertically) constraint.y = 0f;
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (instant) MoveRelative(constraint);
        else SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
        return true;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) ReFind();
    }

    // Looks the scroll view up again, after the object moved under another one.
    public void ReFind()
    {
        scrollView = NGUITools.FindInParents<UIScrollView>(transform);
    }
}

// Moves a panel's content to a target over a few frames, then calls onFinished.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIScrollView mDrag;
    bool mBegun;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.mBegun = true;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        if (!mBegun) return;
        Vector3 before = transform.localPosition;
        // Scaled Time.deltaTime is used, where NGUI's spring runs on real time, so at a time scale
        // of 0 this never moves; each frame covers strength × delta of the rest, e.g. strength 13
        // at 0.02 s moves 26% of the way.
        Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        if (mDrag == null) mDrag = GetComponent<UIScrollView>();
        if (mDrag != null) mDrag.MoveRelative(after - before);
        else transform.localPosition = after;
        if (!done) return;
        mBegun = false;
        enabled = false;
        if (onFinished != null) onFinished();
    }
}

// Centres the scroll view on a child of this object and reports it.
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
    public delegate void OnMovingCallback();

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public SpringPanel.OnFinished onFinished;
    public OnMovingCallback onMoving;

    GameObject mCenteredObject;
    SpringPanel mSpring;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void Start() { Recenter(); }

    void Update()
    {
        if (mSpring != null && mSpring.enabled && onMoving != null) onMoving();
    }

    // Centres on the active child nearest the middle of the clip area.
    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        Vector4 clip = panel.finalClipRegion;
        Vector3 center = panel.transform.TransformPoint(new Vector3(clip.x, clip.y));
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).sqrMagnitude;
            if (d < min) { min = d; closest = t; }
        }
        if (closest != null) CenterOn(closest);
    }

    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        Transform pt = panel.transform;
        Vector4 clip = panel.finalClipRegion;
        Vector3 offset = pt.InverseTransformPoint(target.position) - new Vector3(clip.x, clip.y);
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null)
        {
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
        }
        offset.z = 0f;
        mCenteredObject = target.gameObject;
        mSpring = SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength);
        mSpring.onFinished = onFinished;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}

// Lays out its children one itemSize apart along the scroll view's direction and asks for each one's content.
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex = 0;
    public int maxIndex = 0;
    public OnInitializeItem onInitializeItem;

    void Start() { SortBasedOnScrollMovement(); }

    /// <summary>
    /// Children keep their sibling order, where NGUI first sorts them by position, and nothing
    /// wraps again as the view scrolls, since no clip-move handler is hooked up as in NGUI.
    /// </summary>
    public void SortBasedOnScrollMovement()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        bool horizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            int realIndex = horizontal ? i : -i;
            if (onInitializeItem != null) onInitializeItem(t.gameObject, i, realIndex);
        }
    }
}
