/*
 * Two attack modes as a protobuf-net enum; NEAR_ATTACK is 0, so it is also the default.
 */
namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"AttackMode")]
    public enum AttackMode
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"NEAR_ATTACK", Value=0)]
        NEAR_ATTACK = 0,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"FAR_ATTACK", Value=1)]
        FAR_ATTACK = 1
    }
    
}
