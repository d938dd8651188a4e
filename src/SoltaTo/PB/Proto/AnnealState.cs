/*
 * Anneal states as a protobuf-net enum numbered 1 to 3; attributes give each member's wire name
 * and value, and no member is zero.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"AnnealState")]
    public enum AnnealState
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ANNEAL_NEW", Value=1)]
        ANNEAL_NEW = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ANNEAL_DONE", Value=2)]
        ANNEAL_DONE = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ANNEAL_NOT_OPEN", Value=3)]
        ANNEAL_NOT_OPEN = 3
    }
    
}
