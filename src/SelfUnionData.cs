using SoltaTo.PB.Proto;

/// <summary>
///  自己联盟数据.
/// </summary>
public class SelfUnionData : UnionData
{
    /// <summary>
    ///  联盟评分
    /// </summary>
    public int UnionScore { get; set; }

    public int PlayerScore { get; set; }

    /// <summary>
    /// Only the base info is cleared; UnionScore and PlayerScore keep their last values until
    /// UpdateUnionInfo runs.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
    }
}
