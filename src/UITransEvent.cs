/*
 * Receives NGUI event messages on one GameObject and passes each one to a list of callbacks. The
 * lists are filled through write-only properties, and each setter replaces the earlier callback
 * through EventDelegate.Set. Execute blocks nested runs, and for most events it skips the
 * callbacks while the object's collider is disabled. Clicks are limited to one per half second and
 * are ignored while the newbie-guide check is true. A click can also call one extra delegate that
 * receives an int. Get returns the existing component or adds one.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITransEvent : MonoBehaviour
{
    /// <summary>
    /// This is the int handed to the AddClickEx delegate; AddClickEx sets it together with the
    /// delegate.
    /// </summary>
    public int exData;//参数回传
	List<EventDelegate> _onHover = new List<EventDelegate>();
	List<EventDelegate> _onHoverOut = new List<EventDelegate>();
	List<EventDelegate> _onPress = new List<EventDelegate>();
	List<EventDelegate> _onRelease = new List<EventDelegate>();
	List<EventDelegate> _onSelect = new List<EventDelegate>();
	List<EventDelegate> _onDeselect = new List<EventDelegate>();
	List<EventDelegate> _onClick = new List<EventDelegate>();
    List<EventDelegate> _onDoubleClick = new List<EventDelegate>();
	List<EventDelegate> _onDragStart = new List<EventDelegate>();
	List<EventDelegate> _onDragEnd = new List<EventDelegate>();
	List<EventDelegate> _onDragOver = new List<EventDelegate>();
	List<EventDelegate> _onDragOut = new List<EventDelegate>();
	List<EventDelegate> _onDrag = new List<EventDelegate>();
	List<EventDelegate> _onTooltip = new List<EventDelegate>();
    VoidDeletateEx _onClickEx = null;

	/// <summary>
	/// Only one extra click delegate is kept; a later call replaces both the delegate and exData.
	/// </summary>
	public UITransEvent AddClickEx(VoidDeletateEx func, int data)
	{
		_onClickEx = func;
		exData = data;

		return this;
	}

    /// <summary>
    /// Set only while Execute runs a callback list. An event raised on this component from inside a
    /// callback is dropped rather than run nested.
    /// </summary>
    private UITransEvent _current;
    /// <summary>
    /// Real time of the last click that got past the interval check.
    /// </summary>
    private float _onLastClickTime;
    private readonly float _intervalTime = 0.5f; //按钮点击间隔.

    public EventDelegate.Callback onHover
	{
		set { EventDelegate.Set(_onHover, value); }
	}

	public EventDelegate.Callback onHoverOut
	{
		set { EventDelegate.Set(_onHoverOut, value); }
	}

	public EventDelegate.Callback onPress
	{
		set { EventDelegate.Set(_onPress, value); }
	}

	public EventDelegate.Callback onRelease
	{
		set { EventDelegate.Set(_onRelease, value); }
	}

	public EventDelegate.Callback onSelect
	{
		set { EventDelegate.Set(_onSelect, value); }
	}

	public EventDelegate.Callback onDeselect
	{
		set { EventDelegate.Set(_onDeselect, value); }
	}

	public EventDelegate.Callback onClick
	{
		set { EventDelegate.Set(_onClick, value); }
	}

    public EventDelegate.Callback onDoubleClick
    {
        set { EventDelegate.Set(_onDoubleClick, value); }
    }

	public EventDelegate.Callback onDragStart
	{
		set { EventDelegate.Set(_onDragStart, value); }
	}

	public EventDelegate.Callback onDragEnd
	{
		set { EventDelegate.Set(_onDragEnd, value); }
	}

	public EventDelegate.Callback onDragOver
	{
		set { EventDelegate.Set(_onDragOver, value); }
	}

	public EventDelegate.Callback onDragOut
	{
		set { EventDelegate.Set(_onDragOut, value); }
	}

	public EventDelegate.Callback onDrag
	{
		set { EventDelegate.Set(_onDrag, value); }
	}

	public EventDelegate.Callback onTooltip
	{
		set { EventDelegate.Set(_onTooltip, value); }
	}

    /// <summary>
    /// A 3D collider is checked first, and if one exists its enabled state decides the result even
    /// when a 2D collider is also present. With neither collider the result is false.
    /// </summary>
    public bool isColliderEnabled
    {
        get
        {
            var c = GetComponent(typeof(Collider)) as Collider;
            if (c != null) return c.enabled;
            var c2 = GetComponent(typeof(Collider2D)) as Collider2D;
            return c2 != null && c2.enabled;
        }
    }

    void OnHover(bool isHover)
	{
        if (isHover) Execute(_onHover, true);
        else Execute(_onHoverOut, true);
	}

	void OnPress(bool pressed)
	{
        if (pressed) Execute(_onPress, true);
        else Execute(_onRelease, true);
    }

	void OnSelect(bool selected)
	{
        if (selected) Execute(_onSelect, true);
        else Execute(_onDeselect, true);
    }

	void OnClick()
	{
        float intervalTime = Time.realtimeSinceStartup - _onLastClickTime;
        // Uses real time, so the time scale does not affect this check. A click 0.3 s after the
        // last accepted one is dropped, while one at 0.6 s goes through. The timestamp is recorded
        // before the guide check, so a click blocked by the guide still starts a new interval.
        if(intervalTime > _intervalTime)
        {
            _onLastClickTime = Time.realtimeSinceStartup;
            if (Singleton<NewbieGuideDataMgr>.Instance.IsClickUI()) return;
            Execute(_onClick);

            // The extra delegate runs after the onClick list, even when Execute skipped that list
            // because of the collider or a nested call.
            if (_onClickEx != null)
                _onClickEx(gameObject, exData);
        }
    }

    void OnDoubleClick()
    {
        Execute(_onDoubleClick, true);
    }

	/// <summary>
	/// The drag events pass false, so their callbacks run even while the collider is disabled.
	/// </summary>
	void OnDrag(Vector2 delta)
	{
		Execute(_onDrag, false);
	}

	void OnDragStart()
	{
		Execute(_onDragStart, false);
	}

	void OnDragEnd()
	{
		Execute(_onDragEnd, false);
	}

	void OnDragOver(GameObject go)
	{
		Execute(_onDragOver);
	}

	void OnDragOut(GameObject go)
	{
		Execute(_onDragOut);
	}

	void OnTooltip(bool state)
	{
		Execute(_onTooltip);
	}

	void Execute(List<EventDelegate> callback, bool isCheckCollider = true)
	{
		if (_current != null) return;
		if (!isColliderEnabled && isCheckCollider) return;
		_current = this;
		EventDelegate.Execute(callback);
        _current = null;
	}

	public static UITransEvent Get(GameObject go)
	{
		var te = go.GetComponent<UITransEvent>();
		if (te == null) te = go.AddComponent<UITransEvent>();
		return te;
	}
}
