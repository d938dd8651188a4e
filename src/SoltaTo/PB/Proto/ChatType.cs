/*
 * Two chat kinds as a protobuf-net enum, numbered 1 and 2, with matching attribute names and
 * values.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ChatType")]
    public enum ChatType
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"WORLD_CHAT", Value=1)]
        WORLD_CHAT = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"GANG_CHAT", Value=2)]
        GANG_CHAT = 2
    }
}
