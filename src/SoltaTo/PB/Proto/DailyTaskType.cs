/*
 * Daily task kinds as a protobuf-net enum: eleven members numbered 1 to 11, and each attribute
 * repeats the member's name and value.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"DailyTaskType")]
    public enum DailyTaskType
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_CHARGE", Value=1)]
        TASK_CHARGE = 1,
            
        /// <summary>
        /// Numbers differ from DailyTargetType for similar names: TASK_ARENA is 2 here while
        /// TARGET_ARENA is 14 there, so casting between the two enums by value mismatches them.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_ARENA", Value=2)]
        TASK_ARENA = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_BOSS", Value=3)]
        TASK_BOSS = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_FINGER", Value=4)]
        TASK_FINGER = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_HERO", Value=5)]
        TASK_HERO = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_MONEYTREE", Value=6)]
        TASK_MONEYTREE = 6,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_QUESTION", Value=7)]
        TASK_QUESTION = 7,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_RESPECT", Value=8)]
        TASK_RESPECT = 8,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_LOOP_TASK", Value=9)]
        TASK_LOOP_TASK = 9,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_CONVOY", Value=10)]
        TASK_CONVOY = 10,
            
        /// <summary>
        /// TASK_REWARD at 11 is last; no member is 0, and a new task would take 12.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"TASK_REWARD", Value=11)]
        TASK_REWARD = 11
    }
    
}
