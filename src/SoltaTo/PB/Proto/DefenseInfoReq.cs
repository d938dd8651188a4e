/*
 * Request message holding one int castle_id in field 1, with DEF pairing it with the constant
 * 9024; DefenseListReq has the same layout under 9026.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DefenseInfoReq")]
    public class DefenseInfoReq : IExtensible
    {
        /// <summary>
        /// A castle_id of 0 equals the default and is left off, so the request body is then empty.
        /// </summary>
        private int _castle_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"castle_id", DataFormat = DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9024)]
            ID = 9024
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
