/*
 * Holds one union's protocol info; Clear sets it back to null.
 */
using SoltaTo.PB.Proto;

/// <summary>
/// 联盟基类.
/// </summary>
public class UnionData
{
    public UnionInfo info;

    public virtual void Clear()
    {
        info = null;
    }
}
