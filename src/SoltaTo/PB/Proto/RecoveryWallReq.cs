/*
 * Protobuf request numbered 9106 with an integer build_id in field 1 and a bool is_pay in field 2;
 * RecoveryWallResp at 9107 replies.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RecoveryWallReq")]
    public class RecoveryWallReq : IExtensible
    {
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        private bool _is_pay;
        /// <summary>
        /// A true bool is sent as the one-byte varint 1; false matches the default and is omitted,
        /// so a request with is_pay false carries only build_id.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"is_pay", DataFormat = DataFormat.Default)]
        public bool is_pay
        {
            get { return _is_pay; }
            set { _is_pay = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9106)]
            ID = 9106
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
