/*
 * Three buff parameters as a protobuf-net enum with values 1 to 3; no member is zero, so a default
 * value names none of them.
 */
namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"BuffParamType")]
    public enum BuffParamType
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"BUFF_PARAM_DAMAGE", Value=1)]
        BUFF_PARAM_DAMAGE = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"BUFF_PARAM_HP", Value=2)]
        BUFF_PARAM_HP = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"BUFF_PARAM_SPEED", Value=3)]
        BUFF_PARAM_SPEED = 3
    }
    
}
