/*
 * Carries the reply to an apply request as a protobuf-net message: an APPLY_STATE enum in field 1
 * and an int union_id in field 2. The nested DEF enum pairs the type with the constant 9005.
 * Fields with undeclared tags are kept in the extension object, so they survive a round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ApplyResp")]
    public class ApplyResp : IExtensible
    {
        /// <summary>
        /// Starts at PASS rather than 0, because the enum defines no 0. PASS matches the
        /// DefaultValue, so it is not written, and an absent field 1 reads back as PASS; only
        /// WAIT_CHECK (2) appears on the wire.
        /// </summary>
        private ApplyResp.APPLY_STATE _apply_state = ApplyResp.APPLY_STATE.PASS;
        [DefaultValue(ApplyResp.APPLY_STATE.PASS)]
        [ProtoMember(1, IsRequired = false, Name = @"apply_state", DataFormat = DataFormat.Default)]
        public ApplyResp.APPLY_STATE apply_state
        {
            get { return _apply_state; }
            set { _apply_state = value; }
        }

        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        [ProtoContract(Name = @"APPLY_STATE")]
        public enum APPLY_STATE
        {
            [ProtoEnum(Name = @"PASS", Value = 1)]
            PASS = 1,
            [ProtoEnum(Name = @"WAIT_CHECK", Value = 2)]
            WAIT_CHECK = 2
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9005)]
            ID = 9005
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
