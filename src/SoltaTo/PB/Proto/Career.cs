/*
 * Four careers as a protobuf-net enum, numbered 1 to 4, with attribute names and values that match
 * the members.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Career")]
    public enum Career
    {
            
        /// <summary>
        /// Numbering starts at 1, and zero names no career.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"SOLDIER", Value=1)]
        SOLDIER = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"MASTER", Value=2)]
        MASTER = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"BOWMAN", Value=3)]
        BOWMAN = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"STABBER", Value=4)]
        STABBER = 4
    }
    
}
