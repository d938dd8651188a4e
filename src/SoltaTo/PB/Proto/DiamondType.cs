/*
 * Diamond kinds as a protobuf-net enum in two numbered blocks: ANY_DIAMOND at 0, then 1 to 5, then
 * 21 to 24.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"DiamondType")]
    public enum DiamondType
    {
            
        /// <summary>
        /// ANY_DIAMOND is 0, so it is also the value an unset field of this type holds.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ANY_DIAMOND", Value=0)]
        ANY_DIAMOND = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_PA", Value=1)]
        DIAMOND_PA = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_MA", Value=2)]
        DIAMOND_MA = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_SPEED", Value=3)]
        DIAMOND_SPEED = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_CRIT", Value=4)]
        DIAMOND_CRIT = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_ADD_DAMAGE", Value=5)]
        DIAMOND_ADD_DAMAGE = 5,
            
        /// <summary>
        /// Numbering jumps from 5 to 21 here; the values 6 to 20 name no member, so casting one of
        /// them gives an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_PD", Value=21)]
        DIAMOND_PD = 21,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_MD", Value=22)]
        DIAMOND_MD = 22,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_DODGE", Value=23)]
        DIAMOND_DODGE = 23,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"DIAMOND_REDUCE_DAMAGE", Value=24)]
        DIAMOND_REDUCE_DAMAGE = 24
    }
    
}
