namespace SoltaTo.Map
{
    /// <summary>行军状态类型</summary>
    public enum MarchState
    {
        /// <summary>行军行径</summary>
        Move = 1,
        /// <summary>行军执行</summary>
        Action = 2,
        /// <summary>行军完成（执行完成）</summary>
        Done = 3,
    }
}
