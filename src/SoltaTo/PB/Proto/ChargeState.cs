/*
 * Charge outcomes as a protobuf-net enum: an initial state at 1, then success, failure and error
 * at 2 to 4.
 */
using UnityEngine;

namespace SoltaTo.PB.Proto {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ChargeState")]
    public enum ChargeState
    {
            
        /// <summary>
        /// INITIAL_CHARGE is 1, not 0, so an unset zero matches no state.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"INITIAL_CHARGE", Value=1)]
        INITIAL_CHARGE = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"SUCCESS_CHARGE", Value=2)]
        SUCCESS_CHARGE = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"FAILURE_CHARGE", Value=3)]
        FAILURE_CHARGE = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name=@"ERROR_CHARGE", Value=4)]
        ERROR_CHARGE = 4
    }

}
