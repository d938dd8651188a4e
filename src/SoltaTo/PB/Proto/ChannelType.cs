/*
 * Two channels as a protobuf-net enum, MAIN_CHANNEL at 1 and GANG_CHANNEL at 2; zero names
 * neither.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ChannelType")]
    public enum ChannelType
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"MAIN_CHANNEL", Value=1)]
        MAIN_CHANNEL = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"GANG_CHANNEL", Value=2)]
        GANG_CHANNEL = 2
    }
}
