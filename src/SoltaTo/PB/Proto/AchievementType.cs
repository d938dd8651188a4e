/*
 * Achievement kinds as a protobuf-net enum: attributes set the contract name and each member's
 * wire name and number, and the 32 members run from 1 to 32 without gaps.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    /// <summary>
    /// The Name on this attribute, not the C# identifier, is the name protobuf-net gives the enum,
    /// so renaming the type alone leaves it unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"AchievementType")]
    public enum AchievementType
    {
            
        /// <summary>
        /// The first member is 1, and no member is 0, so a field of this type left at its default
        /// value names no achievement.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_LEVEL20", Value=1)]
        ACHIEVEMENT_LEVEL20 = 1,
            
        /// <summary>
        /// The attribute Value, 2 here, is the number protobuf-net maps this member to, and it
        /// matches the C# value beside it.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_LEVEL40", Value=2)]
        ACHIEVEMENT_LEVEL40 = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_LEVEL70", Value=3)]
        ACHIEVEMENT_LEVEL70 = 3,
            
        /// <summary>
        /// The VIP entries take 4 to 6, directly after the three level entries at 1 to 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_VIP1", Value=4)]
        ACHIEVEMENT_VIP1 = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_VIP5", Value=5)]
        ACHIEVEMENT_VIP5 = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_VIP10", Value=6)]
        ACHIEVEMENT_VIP10 = 6,
            
        /// <summary>
        /// The strengthen entries hold 7 to 9.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_STRENGTHEN4", Value=7)]
        ACHIEVEMENT_STRENGTHEN4 = 7,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_STRENGTHEN4_ALL", Value=8)]
        ACHIEVEMENT_STRENGTHEN4_ALL = 8,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_STRENGTHEN8_ALL", Value=9)]
        ACHIEVEMENT_STRENGTHEN8_ALL = 9,
            
        /// <summary>
        /// The equipment purple entries occupy 10 and 11.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_EQUIPMENT_PURPLE", Value=10)]
        ACHIEVEMENT_EQUIPMENT_PURPLE = 10,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_EQUIPMENT_PURPLE_ALL", Value=11)]
        ACHIEVEMENT_EQUIPMENT_PURPLE_ALL = 11,
            
        /// <summary>
        /// The general entries run from 12 to 15.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_GENERAL_PURPLE", Value=12)]
        ACHIEVEMENT_GENERAL_PURPLE = 12,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_GENERAL5_PURPLE", Value=13)]
        ACHIEVEMENT_GENERAL5_PURPLE = 13,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_GENERAL_ORANGE", Value=14)]
        ACHIEVEMENT_GENERAL_ORANGE = 14,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_GENERAL5_ORANGE", Value=15)]
        ACHIEVEMENT_GENERAL5_ORANGE = 15,
            
        /// <summary>
        /// The skill entries take 16 and 17, and the anneal entries 18 to 20.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_SKILL_PURPLE", Value=16)]
        ACHIEVEMENT_SKILL_PURPLE = 16,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_SKILL_ORANGE", Value=17)]
        ACHIEVEMENT_SKILL_ORANGE = 17,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ANNEAL1", Value=18)]
        ACHIEVEMENT_ANNEAL1 = 18,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ANNEAL3", Value=19)]
        ACHIEVEMENT_ANNEAL3 = 19,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ANNEAL5", Value=20)]
        ACHIEVEMENT_ANNEAL5 = 20,
            
        /// <summary>
        /// The open box entries take 21 to 23, and the arena entries 24 to 26.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_OPENBOX1", Value=21)]
        ACHIEVEMENT_OPENBOX1 = 21,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_OPENBOX10", Value=22)]
        ACHIEVEMENT_OPENBOX10 = 22,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_OPENBOX50", Value=23)]
        ACHIEVEMENT_OPENBOX50 = 23,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ARENA1", Value=24)]
        ACHIEVEMENT_ARENA1 = 24,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ARENA10", Value=25)]
        ACHIEVEMENT_ARENA10 = 25,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_ARENA100", Value=26)]
        ACHIEVEMENT_ARENA100 = 26,
            
        /// <summary>
        /// Single entries follow: login at 27, gang at 28 and question at 29.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_LOGIN3", Value=27)]
        ACHIEVEMENT_LOGIN3 = 27,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_GANG1", Value=28)]
        ACHIEVEMENT_GANG1 = 28,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_QUESTION1", Value=29)]
        ACHIEVEMENT_QUESTION1 = 29,
            
        /// <summary>
        /// The boss entries take 30 to 32, and BOSS10 at 32 is the highest value.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_BOSS1", Value=30)]
        ACHIEVEMENT_BOSS1 = 30,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_KILL_BOSS1", Value=31)]
        ACHIEVEMENT_KILL_BOSS1 = 31,
            
        /// <summary>
        /// A new member takes 33 and needs the same number as its attribute Value, so that numbers
        /// 1 to 32 keep their meaning for data already stored or sent.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ACHIEVEMENT_BOSS10", Value=32)]
        ACHIEVEMENT_BOSS10 = 32
    }
    
}
