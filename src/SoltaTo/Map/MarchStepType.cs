/*
 * Four march steps numbered 0 to 3: none, forward, execute and return.
 */
namespace SoltaTo.Map
{
    public enum MarchStepType
    {
        /// <summary>无行动</summary>
        None = 0,
        /// <summary>向目标推进</summary>
        Forward = 1,
        /// <summary>执行行动</summary>
        Execute = 2,
        /// <summary>返回母城</summary>
        Return = 3,
    }
}
