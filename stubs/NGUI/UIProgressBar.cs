// Stand-in for NGUI: UIProgressBar, UISlider and UIScrollBar; the value stays in 0..1, and the bar's Start, then each change of an active bar, runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected float mValue = 1f;
    bool mStarted;

    public float value { get { return mValue; } set { Set(value); } }

    // As in NGUI, a change before Start notifies no one; Start runs onChange once so that
    // listeners show the starting value.
    protected void Start()
    {
        mStarted = true;
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = null; }
    }

    public void Set(float val, bool notify = true)
    {
        val = Mathf.Clamp01(val);
        if (mValue == val) return;
        mValue = val;
        if (!notify || !mStarted || !isActiveAndEnabled) return;
        UIProgressBar prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UISlider
{
}
