using UnityEngine;

/// <summary>
/// 增益属性 - 资源
/// </summary>
public enum propType
{
    /// <summary>
    /// Starts at 1; develop, military and defend take 2 to 4.
    /// </summary>
    res = 1,
    develop,
    military,
    defend,
}
