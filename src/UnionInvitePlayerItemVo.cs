/// <summary>
/// 联盟邀请成员数据.
/// </summary>
public class UnionInvitePlayerItemVo : LoopDataBase
{
    /// <summary>
    /// All members are plain auto-properties with no validation, so unset ones stay 0 or null.
    /// </summary>
    public int IconId { get; set; }

    public string Name { get; set; }

    public int ID { get; set; }

    public int CityLevel { get; set; }

    public int Power { get; set; }

    public int Language { get; set; }

    public int UnionId { get; set; }
}
