namespace AnimationOrTween
{
    /// <summary>
    /// Condition under which to enable a game object.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0 and is the default.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
