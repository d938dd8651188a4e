/*
 * A protobuf-net request with two optional int fields, build_id at tag 1 and tree_id at tag 2,
 * plus the DEF ID constant; either field left at 0 is omitted from the encoded bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TechListReq")]
    public class TechListReq : IExtensible
    {
        private int _build_id;
        /// <summary>
        /// With a default of 0 the field is skipped on encode and a missing field decodes to 0, so
        /// 0 and unset look the same to the receiver.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        private int _tree_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"tree_id", DataFormat = DataFormat.TwosComplement)]
        public int tree_id
        {
            get { return _tree_id; }
            set { _tree_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9136)]
            ID = 9136
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
