/*
 * Daily target kinds as a protobuf-net enum: fourteen members numbered 1 to 14 without gaps, and
 * each attribute's Name and Value match the C# member.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    /// <summary>
    /// The contract Name gives the enum its protobuf-net name, separate from the C# identifier.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"DailyTargetType")]
    public enum DailyTargetType
    {
            
        /// <summary>
        /// TARGET_LOGIN is 1 and no member is 0, so a zero read from data maps to no named target.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_LOGIN", Value=1)]
        TARGET_LOGIN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_QUESTION", Value=2)]
        TARGET_QUESTION = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_CONVOY", Value=3)]
        TARGET_CONVOY = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_FINGER", Value=4)]
        TARGET_FINGER = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_LOOP_TASK", Value=5)]
        TARGET_LOOP_TASK = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_HERO", Value=6)]
        TARGET_HERO = 6,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_MONEY_TREE", Value=7)]
        TARGET_MONEY_TREE = 7,
            
        /// <summary>
        /// Values keep rising by one, with TARGET_WORLD_BOSS at 8, so each member's place in the
        /// list gives its number.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_WORLD_BOSS", Value=8)]
        TARGET_WORLD_BOSS = 8,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_REFRESH_SKILL", Value=9)]
        TARGET_REFRESH_SKILL = 9,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_REFRESH_GENERAL", Value=10)]
        TARGET_REFRESH_GENERAL = 10,
            
        /// <summary>
        /// Changing a Value renumbers the member on the wire, so edit the attribute and the C#
        /// value together.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_PAY", Value=11)]
        TARGET_PAY = 11,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_STRENGTHEN", Value=12)]
        TARGET_STRENGTHEN = 12,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_OPENBOX", Value=13)]
        TARGET_OPENBOX = 13,
            
        /// <summary>
        /// TARGET_ARENA at 14 closes the list, and a new target would take 15.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TARGET_ARENA", Value=14)]
        TARGET_ARENA = 14
    }
    
}
