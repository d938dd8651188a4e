/*
 * Forwards NGUI press, drag and click events from the object it sits on to a UICircleScrollView,
 * which is found among its parents unless one was assigned. Press and Drag move the arc. A click
 * asks the scroll view to centre this transform, which matches only when this object is one of
 * that view's gathered children. When the scroll view was found automatically, it is looked up
 * again after each release and on re-enable.
 */
using UnityEngine;

public class UIDragCircleScrollView : MonoBehaviour
{
    /// <summary>
    /// Serialized reference that is moved into scrollView and cleared the first time OnEnable finds
    /// scrollView empty.
    /// </summary>
    [HideInInspector][SerializeField]
    UICircleScrollView _draggablePanel = null;

    Transform _transform;
    UICircleScrollView _scroll;
    /// <summary>
    /// True when scrollView came from the parent search or matches its result.
    /// </summary>
    bool _isAutoFind = false;
    bool _isStarted = false;

    public UICircleScrollView scrollView { get; set; }

    void OnEnable()
    {
        _transform = transform;

        if (scrollView == null && _draggablePanel != null)
        {
            scrollView = _draggablePanel;
            _draggablePanel = null;
        }

        // On the first enable Start has not run yet, so the lookup is left to Start.
        if (_isStarted && (_isAutoFind || _scroll == null))
            FindScrollView();
    }

    void Start()
    {
        _isStarted = true;
        FindScrollView();
    }

    void FindScrollView()
    {
        UICircleScrollView sv = NGUITools.FindInParents<UICircleScrollView>(_transform);

        // Takes the parent scroll view when none is set or when the automatic one has changed; an
        // assigned one that equals the parent also counts as automatic.
        if (scrollView == null || (_isAutoFind && sv != scrollView))
        {
            scrollView = sv;
            _isAutoFind = true;
        }
        else if (scrollView == sv)
        {
            _isAutoFind = true;
        }

        _scroll = scrollView;
    }

    void OnPress(bool pressed)
    {
        // If scrollView was replaced from outside since the last lookup, the new one is kept and
        // automatic lookup is turned off.
        if (_isAutoFind && _scroll != scrollView)
        {
            _scroll = scrollView;
            _isAutoFind = false;
        }

        if (scrollView && enabled && NGUITools.GetActive(gameObject))
        {
            scrollView.Press(pressed);

            if (!pressed && _isAutoFind)
            {
                scrollView = NGUITools.FindInParents<UICircleScrollView>(_transform);
                _scroll = scrollView;
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView && NGUITools.GetActive(this)) scrollView.Drag();
    }

    void OnClick()
    {
        // Uses the cached reference, which is updated only by FindScrollView and OnPress.
        if (_scroll != null) _scroll.OnItemClick(transform);
    }
}
