/*
 * Army actions as a protobuf-net enum: eight members numbered 1 to 8, and each attribute repeats
 * the member's name and value for the wire.
 */
namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ArmyAction")]
    public enum ArmyAction
    {
            
        /// <summary>
        /// Numbering starts at 1, so a zero value names no action.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ATTACK", Value=1)]
        ATTACK = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"SUPPORT", Value=2)]
        SUPPORT = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"SCOUT", Value=3)]
        SCOUT = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"MOVE", Value=4)]
        MOVE = 4,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"COLLECTION", Value=5)]
        COLLECTION = 5,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"BACK", Value=6)]
        BACK = 6,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ENCAMP", Value=7)]
        ENCAMP = 7,
            
        /// <summary>
        /// CALL_BACK at 8 is last; a new action would take 9 and need a matching attribute Value.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"CALL_BACK", Value=8)]
        CALL_BACK = 8
    }
    
}
