/*
 * Three equipment colors as a protobuf-net enum: GREEN 1, PURPLE 2 and ORANGE 3. No member is 0,
 * and the attribute names and values match the members.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"EquipmentColor")]
    public enum EquipmentColor
    {
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"GREEN", Value=1)]
        GREEN = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"PURPLE", Value=2)]
        PURPLE = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ORANGE", Value=3)]
        ORANGE = 3
    }
    
}
