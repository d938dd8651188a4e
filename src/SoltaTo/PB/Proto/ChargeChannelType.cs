/*
 * Two charge channels as a protobuf-net enum with the values 1 and 2; the attributes fix their
 * wire names.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ChargeChannelType")]
    public enum ChargeChannelType
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"APP_STORE", Value=1)]
        APP_STORE = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ALIPAY", Value=2)]
        ALIPAY = 2
    }

}
