/*
 * Wraps a Transform and offers shortcuts to NGUI components on the node or its children, to common
 * values such as text, sprite name and alpha, and to event callbacks. The component getters look
 * on the object and then in its children, and log when nothing is found. The event setters go
 * through a UITransEvent on the same object, which is created on first use. The string indexer
 * finds a child by path and returns a new wrapper on each call, or null when the child is absent.
 */
using UnityEngine;

public class UITransform
{
    private Transform _trans;

    private UIPanel _uiPanel;
    private LoopTool _uiLoopTool;
    private UIWidget _uiWidget;
    private UIGrid _uiGrid;
    private UITable _uiTable;
    private UIToggle _uiToggle;
    private UIButton _uiButton;
    private UILabel _uiLabel;
    private UIInput _uiInput;
    private UISprite _uiSprite;
    private UIShaderSprite _uiShaderSprite;
    private UITexture _uiTexture;
    private UIScrollView _uiScrollView;
    private UICenterOnChild _uiCenterOnChild;
    private UICircleScrollView _uiCircleScrollView;
    private UISlider _uiSlider;
    private UIProgressBar _uiProgressBar;
    private BoxCollider _boxCollider;
    private SphereCollider _sphereCollider;

    /// <summary>
    /// Kept once it has been found or added, so later event setters on this wrapper reuse the same
    /// component.
    /// </summary>
    private UITransEvent _transEvent;

    public UITransform(Transform trans)
    {
        _trans = trans;
    }

    public Transform transform
    {
        get { return _trans; }
        set { _trans = value; }
    }

    public GameObject gameObject
    {
        get { return _trans.gameObject; }
    }

    public UIPanel panel
    {
        get { return GetComponent(_uiPanel); }
    }

    public LoopTool loopTool
    {
        get { return GetComponent(_uiLoopTool); }
    }

    public UIWidget widget
    {
        get { return GetComponent(_uiWidget); }
    }

    public UIGrid grid
    {
        get { return GetComponent(_uiGrid); }
    }

    public UITable table
    {
        get { return GetComponent(_uiTable); }
    }

    public UIToggle toggle
    {
        get { return GetComponent(_uiToggle); }
    }

    public UIButton button
    {
        get { return GetComponent(_uiButton); }
    }

    public UILabel label
    {
        get { return GetComponent(_uiLabel); }
    }

    public UIInput input
    {
        get { return GetComponent(_uiInput); }
    }

    public UISprite sprite
    {
        get { return GetComponent(_uiSprite); }
    }

    public UIShaderSprite shaderSprite
    {
        get { return GetComponent(_uiShaderSprite); }
    }

    public UITexture texture
    {
        get { return GetComponent(_uiTexture); }
    }

    public UIScrollView scrollView
    {
        get { return GetComponent(_uiScrollView); }
    }

    public UICenterOnChild centerOnChild
    {
        get { return GetComponent(_uiCenterOnChild); }
    }

    public UICircleScrollView circleScrollView
    {
        get { return GetComponent(_uiCircleScrollView); }
    }

    public UISlider slider
    {
        get { return GetComponent(_uiSlider); }
    }

    public UIProgressBar progressBar
    {
        get { return GetComponent(_uiProgressBar); }
    }

    public BoxCollider boxcollider
    {
        get { return GetComponent(_boxCollider); }
    }

    public SphereCollider sphereCollider
    {
        get { return GetComponent(_sphereCollider); }
    }

    protected UITransEvent Event
    {
        get { return GetUITransEvent(); }
    }

    public bool activeSelf
    {
        get { return gameObject.activeSelf; }
        set
        {
            // SetActive is skipped when the object is already in the requested state.
            if (gameObject.activeSelf == value) return;
            gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// These value shortcuts read and write through the component getters above, which log and
    /// return null when the component is absent.
    /// </summary>
    public string shaderSpriteName
    {
        get { return shaderSprite.spriteName; }
        set { shaderSprite.spriteName = value; }
    }

    public string spriteName
    {
        get { return sprite.spriteName; }
        set { sprite.spriteName = value; }
    }

    public string text
    {
        get { return label.text; }
        set { label.text = value; }
    }

    public float progressBarValue
    {
        get { return progressBar.value; }
        set { progressBar.value = value; }
    }

    public float sliderValue
    {
        get { return slider.value; }
        set { slider.value = value; }
    }

    /// <summary>
    /// color and alpha use the first UIWidget found on the node or its children. Since UISprite and
    /// UILabel are UIWidgets, this may be a sprite or a label.
    /// </summary>
    public Color color
    {
        get { return widget.color; }
        set { widget.color = value; }
    }

    public float alpha
    {
        get { return widget.alpha; }
        set { widget.alpha = value; }
    }

    //---------UIButton
    public EventDelegate.Callback onClick
    {
        // Goes through EventDelegate.Set in UITransEvent, so it replaces any earlier click
        // callback on this node instead of adding another.
        set { Event.onClick = value; }
    }

    //-----------UIButton参数回传
	public void AddClickEx(VoidDeletateEx func, int data)
	{
		// The delegate is called after the onClick callbacks and receives this node's GameObject
		// and the given data.
		Event.AddClickEx(func, data);
	}

    public EventDelegate.Callback onPress
    {
        set { Event.onPress = value; }
    }

    public EventDelegate.Callback onRelease
    {
        set { Event.onRelease = value; }
    }

    public EventDelegate.Callback onSelect
    {
        set { Event.onSelect = value; }
    }

    public EventDelegate.Callback onDeselect
    {
        set { Event.onDeselect = value; }
    }

    //---------UIInput
    public EventDelegate.Callback inputOnSubmit
    {
        // These write straight into the component's own event lists rather than through
        // UITransEvent, so they have no click interval or collider check.
        set { EventDelegate.Set(input.onSubmit, value); }
    }

    public EventDelegate.Callback inputOnChange
    {
        set { EventDelegate.Set(input.onChange, value); }
    }

    //---------UIToggle
    public EventDelegate.Callback toggleOnChange
    {
        set { EventDelegate.Set(toggle.onChange, value); }
    }

    //---------UISlider
    public EventDelegate.Callback sliderOnChange
    {
        set { EventDelegate.Set(slider.onChange, value); }
    }
    
    public UITransform this[string path]
    {
        get
        {
            // The path is relative to this node, in Transform.Find form, for example
            // "PopUpFrame/PopUpTop/LabelPopUpTitle".
            if (_trans == null) return null;
            var trans = _trans.Find(path);
            if (trans == null)
            {
                trans = _trans.Find(path);
                Debug.LogError("Not Find Transform Path=" + path);
            }
            // A new wrapper is built on every call; UITransContainer keeps these so repeated
            // lookups can reuse them.
            return trans == null ? null : new UITransform(trans);
        }
    }

    private T GetComponent<T>(T component) where T : Component
    {
        // The search tries this object first and then GetComponentInChildren. In Unity that call
        // also checks the object itself and, by default, only active children.
        if (component == null) component = GetComponent<T>();
        if (component == null) component = gameObject.GetComponentInChildren<T>();
        if (component == null)
        {
            Debug.LogError("Trans=" + UIUtil.GetHierarchyFullPath(_trans) + " Not Find Compoent " + typeof (T).Name);
        }
        return component;
    }

    private UITransEvent GetUITransEvent()
    {
        // An existing UITransEvent is reused, so every wrapper of the same node shares one set of
        // callbacks.
        if (_transEvent == null) _transEvent = gameObject.GetComponent<UITransEvent>();
        if (_transEvent == null) _transEvent = gameObject.AddComponent<UITransEvent>();
        return _transEvent;
    }

    //----------------------------Original Func
    public T GetComponent<T>() where T : Component
    {
        // Unlike the private overload, this looks only at the node itself and does not search
        // children or log.
        return _trans.GetComponent<T>();
    }
}
