/*
 * Request naming one target_id, identified by the DEF.ID constant 9052.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"InviteTransToBaseReq")]
    public class InviteTransToBaseReq : IExtensible
    {
        private int _target_id;
        /// <summary>
        /// A target_id of 0 is omitted on the wire, so the receiver cannot tell it from a request
        /// that names no target.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
        public int target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9052)]
            ID = 9052
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
