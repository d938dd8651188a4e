namespace AnimationOrTween
{
    /// <summary>
    /// Condition under which to disable an object.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// These values match Direction, -1 for reverse and 1 for forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
