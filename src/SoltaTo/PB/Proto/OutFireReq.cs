/*
 * Defines OutFireReq, with DEF.ID 9072, whose only field is the int build_id at field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"OutFireReq")]
    public class OutFireReq : IExtensible
    {
        /// <summary>
        /// build_id is written as a varint only when it is non-zero. A build_id of 0 is
        /// indistinguishable from a missing one.
        /// </summary>
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9072)]
            ID = 9072
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
