namespace AnimationOrTween
{
    /// <summary>
    /// Method to use to trigger a tween animation.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// Values are implicit from 0 (OnClick) to 13 (OnSelectFalse), so inserting or reordering a
        /// member changes any stored trigger.
        /// </summary>
        OnClick,		// UI only
        OnHover,		// UI only
        OnPress,		// UI only
        OnHoverTrue,	// UI only
        OnHoverFalse,	// UI only
        OnPressTrue,	// UI only
        OnPressFalse,	// UI only
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,	// UI only
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
