using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Queue kinds of the overview window, in the order of its rows.
    /// </summary>
    [ProtoContract(Name = @"Worker_Queue")]
    public enum Worker_Queue
    {
        [ProtoEnum(Name = @"WORKER", Value = 0)]
        WORKER = 0,
        [ProtoEnum(Name = @"TROOP", Value = 1)]
        TROOP = 1,
        [ProtoEnum(Name = @"TECH", Value = 2)]
        TECH = 2,
        [ProtoEnum(Name = @"MARCH", Value = 3)]
        MARCH = 3,
        [ProtoEnum(Name = @"ONLINEGIFT", Value = 4)]
        ONLINEGIFT = 4,
        [ProtoEnum(Name = @"UNION_AFFAIRS", Value = 5)]
        UNION_AFFAIRS = 5,
        [ProtoEnum(Name = @"WISH_TREE", Value = 6)]
        WISH_TREE = 6
    }
}
