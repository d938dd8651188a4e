namespace AnimationOrTween
{
    /// <summary>
    /// The direction that a TweenController is currently playing in.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The sign gives the play direction, so negating a value reverses it; Toggle is 0.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
